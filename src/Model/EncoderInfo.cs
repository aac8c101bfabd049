/*
 * Describes an encoder model as a flat set of string spec fields that a UI can show grouped and
 * ordered. Each visible property has a DataAnnotations Display attribute. Its Name is a static
 * property of Resources that supplies the localized caption, its GroupName picks a category and
 * its Order sets the position. EncoderType is marked Browsable(false), so property-grid style
 * views skip it. The only constructor requires a model name and stamps the inherited ModelName and
 * DeviceType, so every instance is tagged as an encoder from creation, while every spec string
 * stays null until assigned.
 */
using System;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;
using System.ComponentModel.DataAnnotations;
using System.Windows;

namespace NetworkDesignTool.Model
{
    /// <summary>
    /// Adds encoder-specific spec fields to the shared item base; ModelName and DeviceType are not
    /// declared here and come from BaseItemInfo.
    /// </summary>
    public class EncoderInfo : BaseItemInfo
    {
        /// <summary>
        /// 메뉴 카테고리
        /// </summary>
        private enum MenuIndex
        {
            /// <summary>
            /// Each category value equals the first Order used in its group; Model = 1 sits one
            /// below Operational's first field at Order 2.
            /// </summary>
            Model = 1,
            Operational = 2,
            /// <summary>
            /// Network = 9 matches MaxResolution, the first Network field; Operational holds Orders
            /// 2 through 8, so the gap from 2 to 9 is exactly that group's seven fields.
            /// </summary>
            Network = 9,
            /// <summary>
            /// Environmental covers Orders 22 and 23, Electrical starts at 24 and ETC at 26;
            /// inserting a field shifts the Orders after it, and these values stop matching the
            /// group starts unless they shift too.
            /// </summary>
            Environmental = 22,
            Electrical = 24,
            ETC = 26
        }

        /// <summary>
        /// Order 2 is the lowest Order in this class; placement follows these numbers, not where a
        /// property is declared.
        /// </summary>
        [Display(
              ResourceType = typeof(Resources), Name = "Number_of_Channels", Order = 2, GroupName = "Operational")]
        public string NumberOfChannels { get; set; }

        [Display(
             ResourceType = typeof(Resources), Name = "NTSC_PAL_Auto_Detection", Order = 3, GroupName = "Operational")]
        public string NtscPalAutoDetection { get; set; }

        [Display(
            ResourceType = typeof(Resources), Name = "De_interlacing_Filter", Order = 4, GroupName = "Operational")]
        public string DeInterlacingFilter { get; set; }

        [Display(
         ResourceType = typeof(Resources), Name = "RS_485_Support", Order = 5, GroupName = "Operational")]
        public string RS485Support { get; set; }

        /// <summary>
        /// Kept as text like every field here, so a count is stored as whatever string is supplied
        /// and is not parsed or range-checked in this class.
        /// </summary>
        [Display(
           ResourceType = typeof(Resources), Name = "Number_of_RS_485_Interface", Order = 6, GroupName = "Operational")]
        public string NumberOfRS485Interface { get; set; }

        /// <summary>
        /// 알람 인풋
        /// </summary>
        [Display(
         ResourceType = typeof(Resources), Name = "Alarm_Input", Order = 7, GroupName = "Operational")]
        public string AlarmInput { get; set; }

        /// <summary>
        /// 알람 아웃
        /// </summary>
        [Display(
         ResourceType = typeof(Resources), Name = "Alarm_Output", Order = 8, GroupName = "Operational")]
        public string AlarmOutput { get; set; }

        /// <summary>
        /// 최대 스트리밍 해상도
        /// </summary>
        [Display(
  ResourceType = typeof(Resources), Name = "Max_Resolution", Order = 9, GroupName = "Network")]
        public string MaxResolution { get; set; }
        /// <summary>
        /// 최대 스트리밍 fps
        /// </summary>
        [Display(
  ResourceType = typeof(Resources), Name = "Max_Framerate_per_Channel", Order = 10, GroupName = "Network")]
        public string MaxFrameratePerChannel { get; set; }

        /// <summary>
        /// 최대 스트리밍 제공 가능 여부 (채널 * 해상도)
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Max_Streaming_Capability", Order = 11, GroupName = "Network")]
        public string MaxStreamingCapability { get; set; }

        /// <summary>
        /// The audio fields sit in the Network group at Orders 12 and 13; GroupName is matched as a
        /// string, so a spelling change would split them from the other Network fields.
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Audio_Support", Order = 12, GroupName = "Network")]
        public string AudioSupport { get; set; }

        /// <summary>
        /// Audio Compression
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Audio_Compression", Order = 13, GroupName = "Network")]
        public string AudioCompression { get; set; }

        /// <summary>
        /// Local Storage (SD memory slot)
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Local_Storage_SD_memory_slot_", Order = 14, GroupName = "Network")]
        public string LocalStorage { get; set; }

        /// <summary>
        /// ONVIF Conformance
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "ONVIF_Conformance", Order = 15, GroupName = "Network")]
        public string ONVIFConformance { get; set; }

        /// <summary>
        /// IPv6 Support
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "IPv6_Support", Order = 16, GroupName = "Network")]
        public string IPv6Support { get; set; }

        /// <summary>
        /// Max. User Access
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Max_User_Access", Order = 17, GroupName = "Network")]
        public string MaxUserAccess { get; set; }

        /// <summary>
        /// HTTPS (SSL) Authentication
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "HTTPS_SSL__Authentication", Order = 18, GroupName = "Network")]
        public string HTTPSAuthentication { get; set; }

        /// <summary>
        /// Digest Login Authentication
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Digest_Login_Authentication", Order = 19, GroupName = "Network")]
        public string DigestLoginAuthentication { get; set; }

        /// <summary>
        /// IP Address Filtering
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "IP_Address_Filtering", Order = 20, GroupName = "Network")]
        public string IPAddressFiltering { get; set; }

        /// <summary>
        /// User Access Log
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "User_Access_Log", Order = 21, GroupName = "Network")]
        public string UserAccessLog { get; set; }

        /// <summary>
        /// Operating Temperature
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Operating_Temperature", Order = 22, GroupName = "Environmental")]
        public string OperatingTemperature { get; set; }

        /// <summary>
        /// Operating Humidity
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Operating_Humidity", Order = 23, GroupName = "Environmental")]
        public string OperatingHumidity { get; set; }

        /// <summary>
        /// Input Voltage
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Input_Voltage", Order = 24, GroupName = "Electrical")]
        public string InputVoltage { get; set; }

        /// <summary>
        /// Power Over Ethernet
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Power_over_Ethernet", Order = 25, GroupName = "Electrical")]
        public string PowerOverEthernet { get; set; }

        /// <summary>
        /// Bandwidth Type
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Bandwidth_Type", Order = 26, GroupName = "ETC")]
        public string BandwidthType { get; set; }

        // DB에서 참조 필요 필드
        /// <summary>
        /// Encoder Type
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Encoder_Type", Order = 2, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string EncoderType { get; set; }

        /// <summary>
        /// The only declared constructor, so the compiler generates no parameterless one and an
        /// EncoderInfo cannot be created without a model name.
        /// </summary>
        public EncoderInfo(string modelName)
        {
            // Stored as given; a null or empty name is not rejected here.
            ModelName = modelName;
            // Fixes the category to ENCODER for every instance, distinguishing it from the NVR and
            // SWNVR items built on the same base.
            DeviceType = FilterCategory.ENCODER;
        }
    }
}
