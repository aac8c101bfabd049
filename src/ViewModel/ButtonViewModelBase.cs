/*
 * An empty internal class with only a parameterless constructor.
 */
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace NetworkDesignTool.ViewModel
{
    class ButtonViewModelBase
    {
        public ButtonViewModelBase()
        {
        }
    }
}
