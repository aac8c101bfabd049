/*
 * Picks a row style for grid items that are VideoDeviceInfo by whether ConnectedDevice is
 * assigned; any other item gets the base selector's result.
 */
using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool
{
    public class CmsDeviceGridSelector : StyleSelector
    {
        /// <summary>
        /// If either style property is left unset, rows in that state get null as their style.
        /// </summary>
        public Style NotSetRowStyle { get; set; }
        public Style SetRowStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is VideoDeviceInfo) {
                var videoDevice = item as VideoDeviceInfo;
                // Connected Device가 null인 경우
                if (videoDevice.ConnectedDevice == null)
                    return this.NotSetRowStyle;
                else
                    return this.SetRowStyle;
            }

            return base.SelectStyle(item, container);
        }
    }
}
