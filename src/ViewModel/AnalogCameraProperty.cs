/*
 * Gives analog cameras their own DeviceProperty type with no added members, so XML serialization
 * keeps the type.
 */
using NetworkDesignTool.Model;
using NetworkDesignTool.Common.DataType;

namespace NetworkDesignTool.ViewModel
{
    public class AnalogCameraProperty : DeviceProperty
    {
    }
}
