using NetworkDesignTool.Model;

namespace NetworkDesignTool.Common.DataType
{
    /// <summary>
    /// Device category labels. They head the toolboxes and filter boxes and tag each catalogue
    /// item (BaseItemInfo.DeviceType).
    /// </summary>
    public static class FilterCategory
    {
        public const string IPCAMERA = "IP CAMERA";
        public const string ENCODER = "ENCODER";
        public const string NVR = "NVR";
        public const string SWNVR = "SW NVR";
        public const string SWITCH = "SWITCH";
        public const string CMS = "CMS";
        public const string CALDAVIO = "CALDAVIO";
        public const string DVR = "DVR";
        public const string ANALOGCAMERA = "ANALOG CAMERA";
        public const string EXTERNALDEVICE = "EXTERNAL DEVICE";

        /// <summary>
        /// Same mapping as DevicePropertyBase.DeviceTypeToString.
        /// </summary>
        public static string Converter(DeviceType type)
        {
            return DevicePropertyBase.DeviceTypeToString(type);
        }
    }
}
