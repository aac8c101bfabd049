/*
 * Picks a WPF style for each diagram item from its view-model type, tested in order. Camera and
 * encoder nodes get CameraNodeStyle, switch nodes get SwitchNodeStyle, other image nodes get
 * ImageNodeStyle, and text nodes get TextNodeStyle. Anything else falls back to the base selector.
 */
using Telerik.Windows.Controls;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool
{
    public class NodeStyleSelector : System.Windows.Controls.StyleSelector
    {
        public System.Windows.Style ImageNodeStyle { get; set; }

        public System.Windows.Style CameraNodeStyle { get; set; }

        public System.Windows.Style SwitchNodeStyle { get; set; }

        public System.Windows.Style TextNodeStyle { get; set; }

        public override System.Windows.Style SelectStyle(object item, System.Windows.DependencyObject container)
        {
            if (item is ImageNodeViewModel)
            {
                // These subtype tests are nested inside the ImageNodeViewModel check, so a camera,
                // encoder or switch item reaches them only if it also derives from
                // ImageNodeViewModel.
                if (item is CameraNodeViewModel || item is EncoderNodeViewModel)
                {
                    return this.CameraNodeStyle;
                }
                else if (item is SwitchNodeViewModel)
                {
                    return this.SwitchNodeStyle;
                }
                return this.ImageNodeStyle;
            }
            if (item is TextNodeViewModel)
            {
                return this.TextNodeStyle;
            }

            return base.SelectStyle(item, container);
        }
    }
}
