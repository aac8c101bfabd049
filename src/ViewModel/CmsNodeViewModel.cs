/*
 * A node view model that adds nothing to ImageNodeViewModel beyond a parameterless constructor.
 */
using NetworkDesignTool.Model;
using Telerik.Windows.Diagrams.Core;
using System.Windows;

namespace NetworkDesignTool.ViewModel
{
    public class CmsNodeViewModel : ImageNodeViewModel
    {
        public CmsNodeViewModel()
        {
        }
    }
}
