/*
 * Holds a link's free-text description for binding; setting it raises no change notification.
 */
using Telerik.Windows.Controls;
using System.ComponentModel.DataAnnotations;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;


namespace NetworkDesignTool.ViewModel
{
    public class LinkProperty : ViewModelBase
    {
        public string Description { get; set; }
    }
}
