/*
 * Diagram node for an analog camera; its constructor attaches a fresh AnalogCameraProperty as the
 * node's device property.
 */
namespace NetworkDesignTool.ViewModel
{
    using NetworkDesignTool.Model;
    using NetworkDesignTool.Common.DataType;
    public class AnalogCameraNodeViewModel : ImageNodeViewModel
    {
        public AnalogCameraNodeViewModel() : base()
        {
            this.Property = new AnalogCameraProperty();
        }
    }
}
