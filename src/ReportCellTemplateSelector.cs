/*
 * Gives items that are SwitchNodeViewModel instances the SwitchStyle, and every other item, null
 * included, the DefaultStyle.
 */
using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool
{
    public class ReportCellTemplateSelector : StyleSelector
    {
        public Style SwitchStyle { get; set; }
        public Style DefaultStyle { get; set; }

        /// <summary>
        /// Only the item's type matters here, and the container is not consulted.
        /// </summary>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is SwitchNodeViewModel)
            {
                return SwitchStyle;
            }
            else
            {
                return DefaultStyle;
            }
        }
    }
}
