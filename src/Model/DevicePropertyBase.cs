/*
 * Holds the product fields shared by every device property object, and converts a device type
 * between catalog strings, the DeviceType enum and display text. Since the constructor is
 * protected, CreateNewDevicePropertyBase is the public way to build a bare instance. It maps the
 * incoming type string through DeviceTypeConverter. DeviceTypeName then recomputes its text on
 * every read through DeviceTypeToString, so the two mappings have to stay in step. The attributes
 * group, order and lock the fields for any UI that reads them.
 */
namespace NetworkDesignTool.Model
{
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using NetworkDesignTool.Lang;
    using Telerik.Windows.Controls;
    using NetworkDesignTool.Common.DataType;
    using System.Windows;
    
    public class DevicePropertyBase : ViewModelBase
    {
        [DisplayAttribute(Name = "Model", Order = 0, ResourceType = typeof(Resources), GroupName = "Product Information")]
        [Description("Model name.")]
        [ReadOnly(true)]
        public string DeviceName { get; set; }

        [DisplayAttribute(Name = "Brand", Order = 1, ResourceType = typeof(Resources), GroupName = "Product Information")]
        [Description("Brand name.")]
        [ReadOnly(true)]
        public string BrandName { get; set; }

        /// <summary>
        /// Hidden from browsing; the readable form is shown instead through DeviceTypeName.
        /// </summary>
        [Browsable(false)]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// Has no setter and no backing field, so it always reflects the current DeviceType at the
        /// moment it is read.
        /// </summary>
        [DisplayAttribute(Name = "Type", Order = 2, ResourceType = typeof(Resources), GroupName = "Product Information")]
        [Description("Device Type.")]
        [ReadOnly(true)]
        public string DeviceTypeName { get { return DeviceTypeToString(this.DeviceType); } }

        /// <summary>
        /// Only the three product fields are filled. An unrecognised deviceType string yields
        /// DeviceType.UnKnown rather than an error.
        /// </summary>
        public static DevicePropertyBase CreateNewDevicePropertyBase(string vendorName,string deviceName, string deviceType)
        {
           return  new DevicePropertyBase
            {
                DeviceName = deviceName,
                DeviceType = DeviceTypeConverter(deviceType),
                BrandName = vendorName
            };
        }

        /// <summary>
        /// Protected, so outside code gets instances from the factory above or from a subclass.
        /// </summary>
        protected DevicePropertyBase() { }

        /// <summary>
        /// Exact, case-sensitive string matching. "NVR" maps to HW_NVR and "SW NVR" maps to SW_NVR.
        /// Anything else, including "ip camera", an empty string or null, falls through to UnKnown.
        /// </summary>
        public static DeviceType DeviceTypeConverter(string deviceType)
        {
            if (deviceType == "IP CAMERA")
            {
                return DeviceType.IPCAMERA;
            }
            else if (deviceType == "NVR")
            {
                return DeviceType.HW_NVR;
            }else if (deviceType == "SW NVR")
            {
                return DeviceType.SW_NVR;
            }
            else if (deviceType == "ENCODER")
            {
                return DeviceType.ENCODER;
            }
            else if (deviceType == "SWITCH")
            {
                return DeviceType.SWITCH;
            }
            else if (deviceType == "CMS")
            {
                return DeviceType.CMS;
            }
            else if (deviceType == "CALDAVIO")
            {
                return DeviceType.CALDAVIO;
            }
            else if (deviceType == "DVR")
            {
                return DeviceType.DVR;
            }
            else if (deviceType == "ANALOG CAMERA")
            {
                return DeviceType.ANALOGCAMERA;
            }
            else if (deviceType == "EXTERNAL DEVICE")
            {
                return DeviceType.EXTERNALDEVICE;
            }
            else
            {
                return DeviceType.UnKnown;
            }
        }

        /// <summary>
        /// Reverse of DeviceTypeConverter, but it returns FilterCategory text. For example, HW_NVR
        /// gives FilterCategory.NVR and SW_NVR gives FilterCategory.SWNVR. Any value not listed,
        /// such as UnKnown, gives the enum member's own name via ToString.
        /// </summary>
        public static string DeviceTypeToString(DeviceType type)
        {
            if(type == DeviceType.IPCAMERA)
            {
                return FilterCategory.IPCAMERA;
            }else if(type == DeviceType.ENCODER)
            {
                return FilterCategory.ENCODER;
            }
            else if(type == DeviceType.HW_NVR)
            {
                return FilterCategory.NVR;
            }
            else if(type == DeviceType.SW_NVR)
            {
                return FilterCategory.SWNVR;
            }
            else if(type == DeviceType.SWITCH)
            {
                return FilterCategory.SWITCH;
            }
            else if(type == DeviceType.CMS)
            {
                return FilterCategory.CMS;
            }
            else if(type == DeviceType.CALDAVIO)
            {
                return FilterCategory.CALDAVIO;
            }
            else if(type == DeviceType.DVR)
            {
                return FilterCategory.DVR;
            }
            else if (type == DeviceType.ANALOGCAMERA)
            {
                return FilterCategory.ANALOGCAMERA;
            }
            // This starts a new if rather than an else-if, but it behaves the same, since every
            // earlier branch has already returned.
            if (type == DeviceType.EXTERNALDEVICE)
            {
                return FilterCategory.EXTERNALDEVICE;
            }
            else
            {
                return type.ToString();
            }
        }
    }
}
