/*
 * Picks a row style for VideoChannelInfo grid items by whether the channel's ConnectedCamera is
 * assigned, and defers to the base StyleSelector for any other item.
 */
using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool
{
    public class NvrVideoChannelGridSelector : StyleSelector
    {
        /// <summary>
        /// If either style property is left unset, rows in that state get null as their style.
        /// </summary>
        public Style NotSetRowStyle { get; set; }
        public Style SetRowStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is VideoChannelInfo) {
                var videoChannel = item as VideoChannelInfo;
                // Connected Device가 null인 경우
                if (videoChannel.ConnectedCamera == null)
                    return this.NotSetRowStyle;
                else
                    return this.SetRowStyle;
            }

            return base.SelectStyle(item, container);
        }
    }
}
