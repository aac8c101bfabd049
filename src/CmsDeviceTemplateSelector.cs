/*
 * Chooses a data template for a VideoDeviceInfo by the runtime type of its ConnectedDevice: camera
 * and encoder nodes share CameraTemplate, and NVR nodes get NvrTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool
{
    class CmsDeviceTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CameraTemplate { get; set; }
        public DataTemplate NvrTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is VideoDeviceInfo) {
                VideoDeviceInfo videoDevice = item as VideoDeviceInfo;
                // Type tests run in this order; an unassigned ConnectedDevice or any other node
                // type yields null, as does any item that is not a VideoDeviceInfo.
                if (videoDevice.ConnectedDevice is CameraNodeViewModel)
                    return this.CameraTemplate;
                else if (videoDevice.ConnectedDevice is EncoderNodeViewModel)
                    return this.CameraTemplate;
                else if (videoDevice.ConnectedDevice is NvrNodeViewModel)
                    return this.NvrTemplate;
                else
                    return null;
            }

            return null;
        }
    }
}
