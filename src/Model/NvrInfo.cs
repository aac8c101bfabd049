/*
 * Describes a network video recorder model in two layers. Visible string and int properties carry
 * localized Display attributes and are grouped under Performance, Storage / Backup, Interface and
 * Operational. Browsable(false) properties hold typed values such as codec lists, channel and
 * bit-rate counts, user limits and NIC entries. Several visible strings have a typed twin, for
 * example StrAudioSupport and AudioSupport, or StrUSBBackup and USBBackup; nothing in this class
 * links each pair, so whoever fills an instance sets both. Both constructors tag the item as NVR
 * and create empty codec and NIC lists, so those lists are non-null on a new instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;
using System.ComponentModel.DataAnnotations;
using System.Windows;

namespace NetworkDesignTool.Model
{
    public class NvrInfo : BaseItemInfo
    {
        /// <summary>
        ///    Menu Category
        /// </summary>
        private enum MenuIndex
        {
            /// <summary>
            /// Each value equals the first Order of its group: Performance starts at 2 (video
            /// inputs), Storage / Backup at 5, Interface at 12 and Operational at 19.
            /// </summary>
            Model = 1,
            Performance = 2,
            StorageBackup = 5,
            Interface = 12,
            Operational = 19,
            /// <summary>
            /// ETC = 25 follows the last visible Order, 24; the hidden codec and NIC properties
            /// also carry Order 25 but sit in the BrowsableFalse group.
            /// </summary>
            ETC = 25
        }

        /// <summary>
        /// Declared before the Order 2 property but given Order 3, so an Order-sorted view lists
        /// video inputs first and codecs second.
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Video_Compression", Order = 3, GroupName = "Performance")]
        public string StrVideoCodecs { get; set; }

        /// <summary>
        /// Text twin of the hidden int MaxVideoChannelNum; the two are assigned separately.
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Number_of_Video_Input", Order = 2, GroupName = "Performance")]
        public string StrMaxVideoChannelNum { get; set; }

        /// <summary>
        /// Text form of recording capacity; the hidden int MaxRecordingBitRate is a separate field
        /// and is not derived from this string.
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Recording_Performance", Order = 4, GroupName = "Performance")]
        public string RecordingPerformance { get; set; }

        // Storage / Backup
        [Display(
            ResourceType = typeof(Resources), Name = "Max_Number_of_Internal_HDD", Order = 5, GroupName = "Storage / Backup")]
        public int MaxInternalHDD { get; set; }

        /// <summary>
        /// max storage capacity
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Max_Storage_Capacity", Order = 6, GroupName = "Storage / Backup")]
        public string MaxStorageCapacity { get; set; }

        /// <summary>
        /// internal RAID support
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Internal_RAID_Support", Order = 7, GroupName = "Storage / Backup")]
        public string InternalRaidSupport { get; set; }

        /// <summary>
        /// external storage support
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "External_Storage_Support", Order = 8, GroupName = "Storage / Backup")]
        public string ExternalStorageSupport { get; set; }

        /// <summary>
        /// build in dvd writer
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Built_in_DVD_Writer__for_easy_backup_", Order = 9, GroupName = "Storage / Backup")]
        public string BuiltInDvdWriter { get; set; }

        /// <summary>
        /// Display text for USB backup; the hidden bool USBBackup holds the same fact in typed
        /// form, and the two are set independently.
        /// </summary>
        [Display(
         ResourceType = typeof(Resources), Name = "USB_Backup", Order = 10, GroupName = "Storage / Backup")]
        public string StrUSBBackup { get; set; }

        /// <summary>
        /// backup file format
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Backup_File_Format", Order = 11, GroupName = "Storage / Backup")]
        public string BackupFileFormat { get; set; }

        /// <summary>
        /// supported ip camera list
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Supported_IP_Cameras", Order = 12, GroupName = "Interface")]
        public string SupportedIPCamera { get; set; }

        /// <summary>
        /// analog video output
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Analog_Video_Output", Order = 13, GroupName = "Interface")]
        public string AnalogVideoOutput { get; set; }

        /// <summary>
        /// support audio
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Audio_Support", Order = 14, GroupName = "Interface")]
        public string StrAudioSupport { get; set; }

        /// <summary>
        /// audio compression
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Audio_Compression", Order = 15, GroupName = "Interface")]
        public string AudioCompression { get; set; }

        /// <summary>
        /// alarm I O
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Alarm_I_O", Order = 16, GroupName = "Interface")]
        public string AlarmIO { get; set; }

        /// <summary>
        /// usb port
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "USB_port", Order = 17, GroupName = "Interface")]
        public int USBPort { get; set; }

        /// <summary>
        /// esata port
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "eSATA_port", Order = 18, GroupName = "Interface")]
        public int ESataPort { get; set; }

        /// <summary>
        /// The text limit shown to users; the hidden MaxUserForSearch, MaxUserForLiveUnicast and
        /// MaxUserForLiveMulticast ints carry per-mode numbers and are not computed from it.
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Max_Remote_Users", Order = 19, GroupName = "Operational")]
        public string MaxRemoteUsers { get; set; }

        [Display(
            ResourceType = typeof(Resources), Name = "Event_Notification_via_E_mail", Order = 20, GroupName = "Operational")]
        public string StrEventNotificationViaEmail { get; set; }
        /// <summary>
        /// Hidden twin of the string above; unlike the other hidden fields it has no Display
        /// attribute and so no BrowsableFalse group, and only Browsable(false) keeps it out of the
        /// grid.
        /// </summary>
        [Browsable(false)]
        public bool EventNotificationViaEmail { get; set; }

        [Display(
ResourceType = typeof(Resources), Name = "Automatic_Self_Upgrade", Order = 21, GroupName = "Operational")]
        public string StrAutomaticSelfUpgrade { get; set; }

        /// <summary>
        /// USB Mouse Control
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "USB_Mouse_Control", Order = 22, GroupName = "Operational")]
        public string USBMouseControl { get; set; }

        /// <summary>
        /// Remote control
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "IR_Remote_Control", Order = 23, GroupName = "Operational")]
        public string IrRemoteControl { get; set; }

        /// <summary>
        /// Mobile Viewer Support
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Mobile_Viewer_Support", Order = 24, GroupName = "Operational")]
        public string MobileViewerSupport { get; set; }

        // DB에서 참조 필요 필드
        [Display(
          GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public List<VideoCodec> VideoCodecs { get; set; }

        /// <summary>
        /// Hidden fields use a literal Name with no ResourceType, so their captions are plain
        /// English text rather than resource lookups; this int is the counterpart of
        /// StrMaxVideoChannelNum.
        /// </summary>
        [Display(
Name = "Number of Video Input", Order = 2, GroupName = "BrowsableFalse")]

        [Browsable(false)]
        public int MaxVideoChannelNum { get; set; }

        [Display(
Name = "Recording Performance", Order = 4, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public int MaxRecordingBitRate { get; set; }

        /// <summary>
        /// Orders among hidden fields repeat (1, 2, 3, 4, 12, 25) and do not follow the visible
        /// sequence, since these fields are grouped apart from the displayed ones.
        /// </summary>
        [Display(
Name = "Max. Recording Rate @ 4CIF", Order = 1, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public string MaxRecordingRate { get; set; }

        [Display(
      Name = "Max. Pre-alarm Recording Duration", Order = 2, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public string MaxPreAlarmRecordingDuration { get; set; }

        [Display(
Name = "USB Backup", Order = 12, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public bool USBBackup { get; set; }

        /// <summary>
        /// Typed flag paired with StrAudioSupport; a bool defaults to false, so an instance whose
        /// string was filled but whose flag was not reads as unsupported.
        /// </summary>
        [Display(
GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public bool AudioSupport { get; set; }

        [Display(
GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public bool AutomaticSelfUpgrade { get; set; }

        [Display(
Name = "3rd-party Camera Control", Order = 3, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public string ThirdPartyCameraControl { get; set; }

        // Maximum Users
        /// <summary>
        /// max user for search
        /// </summary>
        [Display(
         GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public int MaxUserForSearch { get; set; }

        /// <summary>
        /// max user for live unicast
        /// </summary>
        [Display(
         GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public int MaxUserForLiveUnicast { get; set; }

        /// <summary>
        /// max user for live multicast
        /// </summary>
        [Display(
               GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public int MaxUserForLiveMulticast { get; set; }

        /// <summary>
        ///                 Audio Codecs
        /// </summary>
        [Display(
              Order = 25, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public List<AudioCodec> AudioCodecs { get; set; }

        /// <summary>
        ///                 NIC
        /// </summary>
        [Display(
              Order = 25, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public List<ViewModel.NvrNicType> Nics { get; set; }

        /// <summary>
        ///                 Max NIC Number
        /// </summary>
        [Display(
              Order = 25, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public int MaxNicNum { get; set; }

        /// <summary>
        /// For callers with no model name: uses "Unknown" and otherwise matches the named
        /// constructor step for step.
        /// </summary>
        public NvrInfo()
        {
            ModelName = "Unknown";

            // Empty lists rather than null let callers add to or iterate codecs and NICs without a
            // null check; each instance gets its own list.
            VideoCodecs = new List<VideoCodec>();
            AudioCodecs = new List<AudioCodec>();
            Nics = new List<ViewModel.NvrNicType>();
            DeviceType = FilterCategory.NVR;
        }

        /// <summary>
        /// Same setup as the parameterless constructor with the caller's name; the bodies repeat
        /// each other, so a list added to one must be added to the other to keep both paths
        /// non-null.
        /// </summary>
        public NvrInfo(string modelName)
        {
            // Stored as given; a null or empty name is not rejected here.
            ModelName = modelName;
            VideoCodecs = new List<VideoCodec>();
            AudioCodecs = new List<AudioCodec>();
            Nics = new List<ViewModel.NvrNicType>();
            DeviceType = FilterCategory.NVR;
        }
    }
}
