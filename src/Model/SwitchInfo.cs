/*
 * Holds the specs of one network switch model as a BaseItemInfo whose DeviceType the constructor
 * sets to SWITCH. Its Display attributes label, order and group the port, uplink and PoE figures.
 */
using NetworkDesignTool.Common.DataType;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace NetworkDesignTool.Model {
    public class SwitchInfo : BaseItemInfo {
        public SwitchInfo(string modelName) {
            this.ModelName = modelName;
            this.DeviceType = FilterCategory.SWITCH;
        }

        /// <summary>
        /// Orders here are literal numbers from 2 to 10 rather than enum-based, so inserting a
        /// property means renumbering every one after it by hand. The Description attribute adds a
        /// fixed English text beside the localized Display label.
        /// </summary>
        [Display(ResourceType = typeof(Lang.Resources), Name = "Port_Number", Order = 2, GroupName = "Port")]
        [Description("Fast Ethernet Ports")]
        public int PortNum { get; set; }
        [Display(ResourceType = typeof(Lang.Resources), Name = "Port_editable", Order = 3, GroupName = "Port")]
        public bool PortNumEditable { get; set; }
        [Display(ResourceType = typeof(Lang.Resources), Name = "Port_bandwidth", Order = 4, GroupName = "Port")]
        public int PortBandwidth { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Uplink_number", Order = 5, GroupName = "Uplink")]
        [Description("Uplink Ports")]
        public int UplinkPortNum { get; set; }
        [Display(ResourceType = typeof(Lang.Resources), Name = "Uplink_editable", Order = 6, GroupName = "Uplink")]
        public bool UplinkPortNumEditable { get; set; }
        [Display(ResourceType = typeof(Lang.Resources), Name = "Uplink_bandwidth", Order = 7, GroupName = "Uplink")]
        public int UplinkPortBandwidth { get; set; }

        /// <summary>
        /// PoePower is the only PoE field without a Description, while PoePortNum and
        /// PoePlusPortNum count ports by the 802.3af and 802.3at standards that their descriptions
        /// name.
        /// </summary>
        [Display(ResourceType = typeof(Lang.Resources), Name = "PoE_Power", Order = 8, GroupName = "PoE")]
        public int PoePower { get; set; }
        [Description("Maximum Number of PoE(IEEE 802.3af) Ports")]
        [Display(ResourceType = typeof(Lang.Resources), Name = "PoE_Port_number", Order = 9, GroupName = "PoE")]
        public int PoePortNum { get; set; }
        [Description("Maximum Number of PoE+(IEEE 802.3at) Ports")]
        [Display(ResourceType = typeof(Lang.Resources), Name = "PoE__Port_number", Order = 10, GroupName = "PoE")]
        public int PoePlusPortNum { get; set; }
    }
}
