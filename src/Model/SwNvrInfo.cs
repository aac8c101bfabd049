using System;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;
using System.ComponentModel.DataAnnotations;
using System.Windows;

namespace NetworkDesignTool.Model
{
    /// <summary>
    /// Catalog record for a software recorder. Besides the displayed specification strings, it
    /// carries hidden integers for calculations: channel count, recording streams and remote users.
    /// Browsable(false) and the BrowsableFalse group keep these integers out of the property list.
    /// </summary>
    public class SwNvrInfo : BaseItemInfo
    {
        /// <summary>
        /// This constructor sets only the placeholder name. It does not assign DeviceType; only the
        /// modelName overload marks the record as SWNVR.
        /// </summary>
        public SwNvrInfo()
        {
            // A record keeps this placeholder until a real model name is assigned.
            ModelName = "Unknown";
        }

        /// <summary>
        /// 메뉴 카테고리
        /// </summary>
        private enum MenuIndex
        {
            /// <summary>
            /// Each value equals the Order of the first property in its group. Device starts at
            /// SupportedDevice with Order 2, and Performance starts at TotalThroughput with Order
            /// 5.
            /// </summary>
            Model = 1,
            Device = 2,
            Performance = 5
        }

        /// <summary>
        /// supported device
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Supported_devices", Order = 2, GroupName = "Device")]
        public string SupportedDevice { get; set; }

        /// <summary>
        /// max number of channels
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Max_number_of_channels", Order = 3, GroupName = "Device")]
        public string MaxNumberOfChannels { get; set; }

        // performance
        /// <summary>
        /// total throughput
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Total_throughput", Order = 5, GroupName = "Performance")]
        public string TotalThroughput { get; set; }

        /// <summary>
        /// video streaming
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Video_Streaming", Order = 6, GroupName = "Performance")]
        public string VideoStreaming { get; set; }

        /// <summary>
        /// max number of HDD
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Max_number_of_HDD", Order = 7, GroupName = "Performance")]
        public string MaxNumberOfHdd { get; set; }

        /// <summary>
        /// supported storage device
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Supported_storage_device", Order = 8, GroupName = "Performance")]
        public string SupportedStorageDevice { get; set; }

        /// <summary>
        /// manual backup device
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Manual_backup_device", Order = 9, GroupName = "Performance")]
        public string ManualBackupDevice { get; set; }

        /// <summary>
        /// manual backup format
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Manual_backup_format", Order = 10, GroupName = "Performance")]
        public string ManualBackupFormat { get; set; }

        /// <summary>
        /// schedule backup device
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Schedule_backup_device", Order = 11, GroupName = "Performance")]
        public string ScheduleBackupDevice { get; set; }

        /// <summary>
        /// schedule backup format
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Schedule_backup_format", Order = 12, GroupName = "Performance")]
        public string ScheduleBackupFormat { get; set; }

        /// <summary>
        /// support formats
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Supported_format", Order = 13, GroupName = "Performance")]
        public string SupportedFormat { get; set; }

        /// <summary>
        /// bi directional audio
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Bi_directional_Audio", Order = 14, GroupName = "Performance")]
        public string BiDirectionalAudio { get; set; }

        /// <summary>
        /// Auto Power On Recording
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Auto_power_on_recording", Order = 15, GroupName = "Performance")]
        public string AutoPowerOnRecording { get; set; }

        /// <summary>
        /// IP Filtering for Remote User
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "IP_filtering_for_remote_user", Order = 16, GroupName = "Performance")]
        public string IpFilteringForRemoteUser { get; set; }

        /// <summary>
        /// Automatic Self Upgrade
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Automatic_Self_Upgrade", Order = 17, GroupName = "Performance")]
        public string AutomaticSelfUpgrade { get; set; }

        /// <summary>
        /// Event Notification via E-mail
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Event_e_mail_notification", Order = 18, GroupName = "Performance")]
        public string EventEmailNotification { get; set; }

        /// <summary>
        /// iPOLiS Mobile Viewer Support
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "iPOLiS_mobile_viewer_support", Order = 19, GroupName = "Performance")]
        public string iPOLiSMobileViewerSupport { get; set; }

        /// <summary>
        /// Software Development Kit (SDK) Support
        /// </summary>
        [Display(
ResourceType = typeof(Resources), Name = "Software_Development_Kit__SDK__Support", Order = 20, GroupName = "Performance")]
        public string SoftwareDevelopmentKitSupport { get; set; }
        /// <summary>
        /// Max Remote User
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Max_number_of_remote_user", Order = 21, GroupName = "Performance")]
        public string MaxNumberOfRemoteUser { get; set; }

        /// <summary>
        /// CPU
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "CPU", Order = 22, GroupName = "Performance")]
        public string CPU { get; set; }

        /// <summary>
        /// Video Memory
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "Video_memory", Order = 23, GroupName = "Performance")]
        public string VideoMemory { get; set; }

        /// <summary>
        /// OS
        /// </summary>
        [Display(
            ResourceType = typeof(Resources), Name = "OS", Order = 24, GroupName = "Performance")]
        public string Os { get; set; }

        #region 계산에 필요한 변수 모음
        /// <summary>
        /// MaxVideoChannelNum : 동영상 채널 갯수
        /// </summary>
        [Display(
 GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public int MaxVideoChannelNum { get; set; }

        /// <summary>
        /// MaxRecordingBitRate : 4CIF 기준 최대 레코딩 스트림 갯수
        /// </summary>
        [Display(
                        GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]

        public int MaxRecordingBitRate { get; set; }

        /// <summary>
        /// MaxRemoteUser : 리모트 유저 갯수
        /// </summary>
        [Display(
                                GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]

        public int MaxRemoteUser { get; set; }
        #endregion

        /// <summary>
        /// Use this constructor when the record must carry its device category as well as its name.
        /// </summary>
        public SwNvrInfo(string modelName)
        {
            ModelName = modelName;
            // This assignment exists only in this overload, not in the parameterless constructor.
            DeviceType = FilterCategory.SWNVR;
        }
    }
}
