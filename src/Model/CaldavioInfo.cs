/*
 * Describes one CALDAVIO model as a BaseItemInfo whose settable properties are free-text spec
 * fields. Each property's Display attribute gives a label key looked up on Lang.Resources, a group
 * name (Performance, Configuration or General) and an Order built from the private MenuIndex enum
 * plus an offset within its block. MenuIndex chains each block's start to the previous one by the
 * size of that block, so the Orders run without gaps from 2 to 45 and rise in the order the
 * properties are declared. Adding a property to a block means widening that block's step in
 * MenuIndex, or the next block will overlap it.
 */
using System.ComponentModel.DataAnnotations;
using NetworkDesignTool.Common.DataType;

namespace NetworkDesignTool.Model {
    /// <summary>
    /// Every spec field here is an auto-implemented string, so values are stored exactly as
    /// assigned, including null, and are never parsed.
    /// </summary>
    public class CaldavioInfo : BaseItemInfo {
        /// <summary>
        /// DeviceType is fixed to CALDAVIO at construction; only the model name varies per instance.
        /// </summary>
        public CaldavioInfo(string modelName) {
            this.ModelName = modelName;
            this.DeviceType = FilterCategory.CALDAVIO;
        }

        #region Performance -- Common
        /// <summary>
        /// The common block starts at PerformanceCommon = 2, so these four fields take Orders 2 to
        /// 5, and the Live block begins at 6 because MenuIndex steps by exactly 4 here.
        /// </summary>
        [Display(ResourceType = typeof(Lang.Resources), Name = "Video_Supported_Format", Order = (int)MenuIndex.PerformanceCommon + 0, GroupName = "Performance")]
        public string VideoSupportedFormat { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Video_Supported_Resolution", Order = (int)MenuIndex.PerformanceCommon + 1, GroupName = "Performance")]
        public string SupportedResolution { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Audio_Supported_Format", Order = (int)MenuIndex.PerformanceCommon + 2, GroupName = "Performance")]
        public string AudioSupportedFormat { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Audio_Functions", Order = (int)MenuIndex.PerformanceCommon + 3, GroupName = "Performance")]
        public string AudioFunctions { get; set; }
        #endregion

        #region Performance -- Live
        /// <summary>
        /// Nine Live fields, offsets 0 to 8, fill Orders 6 to 14, and PerformanceSearch is set 9
        /// past PerformanceLive so it starts right after LiveFunctions.
        /// </summary>
        [Display(ResourceType = typeof(Lang.Resources), Name = "Multi_monitor", Order = (int)MenuIndex.PerformanceLive + 0, GroupName = "Performance")]
        public string LiveMultiMonitor { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Screen_split_Mode", Order = (int)MenuIndex.PerformanceLive + 1, GroupName = "Performance")]
        public string LiveScreenSplitMode { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Sequence_Mode", Order = (int)MenuIndex.PerformanceLive + 2, GroupName = "Performance")]
        public string LiveSequenceMode { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "PTZ_Control", Order = (int)MenuIndex.PerformanceLive + 3, GroupName = "Performance")]
        public string PTZControl { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "_360_Degree_Viewing", Order = (int)MenuIndex.PerformanceLive + 4, GroupName = "Performance")]
        public string DegreeViewing360 { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Favorite_List", Order = (int)MenuIndex.PerformanceLive + 5, GroupName = "Performance")]
        public string LiveFavoriteList { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Map_Monitoring", Order = (int)MenuIndex.PerformanceLive + 6, GroupName = "Performance")]
        public string Mapmonitoring { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Simple_Recording", Order = (int)MenuIndex.PerformanceLive + 7, GroupName = "Performance")]
        public string SimpleRecording { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Live_Functions", Order = (int)MenuIndex.PerformanceLive + 8, GroupName = "Performance")]
        public string LiveFunctions { get; set; }
        #endregion

        #region Performance -- Search
        [Display(ResourceType = typeof(Lang.Resources), Name = "Search_mode", Order = (int)MenuIndex.PerformanceSearch + 0, GroupName = "Performance")]
        public string SearchMode { get; set; }

        /// <summary>
        /// This property sits in the Search block at Order 16 under the Search_Screen_split_mode
        /// label, apart from LiveScreenSplitMode at Order 7, whose key is Screen_split_Mode.
        /// </summary>
        [Display(ResourceType = typeof(Lang.Resources), Name = "Search_Screen_split_mode", Order = (int)MenuIndex.PerformanceSearch + 1, GroupName = "Performance")]
        public string ScreenSplitMode { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Search_Video_Control", Order = (int)MenuIndex.PerformanceSearch + 2, GroupName = "Performance")]
        public string SearchVideoControl { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Search_Functions", Order = (int)MenuIndex.PerformanceSearch + 3, GroupName = "Performance")]
        public string SearchFunctions { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Backup", Order = (int)MenuIndex.PerformanceSearch + 4, GroupName = "Performance")]
        public string Backup { get; set; }
        #endregion

        #region Performance -- Event
        /// <summary>
        /// Eight Event fields fill Orders 20 to 27, matching the step of 8 from PerformanceEvent to
        /// Configuration.
        /// </summary>
        [Display(ResourceType = typeof(Lang.Resources), Name = "Real_time_event_list", Order = (int)MenuIndex.PerformanceEvent + 0, GroupName = "Performance")]
        public string RealTimeEventList { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Searching_events", Order = (int)MenuIndex.PerformanceEvent + 1, GroupName = "Performance")]
        public string SearchingEvents { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Event_Reporting", Order = (int)MenuIndex.PerformanceEvent + 2, GroupName = "Performance")]
        public string EventReporting { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Event_Confirming", Order = (int)MenuIndex.PerformanceEvent + 3, GroupName = "Performance")]
        public string EventConfirming { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Event_History", Order = (int)MenuIndex.PerformanceEvent + 4, GroupName = "Performance")]
        public string EventHistory { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Instant_Viewer", Order = (int)MenuIndex.PerformanceEvent + 5, GroupName = "Performance")]
        public string InstantViewer { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Instant_Player", Order = (int)MenuIndex.PerformanceEvent + 6, GroupName = "Performance")]
        public string InstantPlayer { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Event_Action", Order = (int)MenuIndex.PerformanceEvent + 7, GroupName = "Performance")]
        public string EventAction { get; set; }
        #endregion

        #region Configuration
        /// <summary>
        /// Configuration fields carry their own GroupName, so they form a separate group from the
        /// Performance fields, with Orders 28 to 35.
        /// </summary>
        [Display(ResourceType = typeof(Lang.Resources), Name = "Site_User_management", Order = (int)MenuIndex.Configuration + 0, GroupName = "Configuration")]
        public string SiteUserManagement { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Device_management", Order = (int)MenuIndex.Configuration + 1, GroupName = "Configuration")]
        public string DeviceManagement { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Screen_management_Layouts", Order = (int)MenuIndex.Configuration + 2, GroupName = "Configuration")]
        public string ScreenManagementLayouts { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Screen_management_Monitor", Order = (int)MenuIndex.Configuration + 3, GroupName = "Configuration")]
        public string ScreenManagementMonitor { get; set; }

        /// <summary>
        /// Inside this class the simple name Environment refers to this property, so code here that
        /// needs System.Environment must write it fully qualified.
        /// </summary>
        [Display(ResourceType = typeof(Lang.Resources), Name = "Environment", Order = (int)MenuIndex.Configuration + 4, GroupName = "Configuration")]
        public string Environment { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "System_settings", Order = (int)MenuIndex.Configuration + 5, GroupName = "Configuration")]
        public string SystemSettings { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Time_synchronization", Order = (int)MenuIndex.Configuration + 6, GroupName = "Configuration")]
        public string TimeSynchronization { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Update", Order = (int)MenuIndex.Configuration + 7, GroupName = "Configuration")]
        public string Update { get; set; }
        #endregion

        #region General
        /// <summary>
        /// General fields start at Order 36, and with ten offsets (0 to 9) they end at 45, the
        /// highest Order in the class.
        /// </summary>
        [Display(ResourceType = typeof(Lang.Resources), Name = "Supported_devices", Order = (int)MenuIndex.General + 0, GroupName = "General")]
        public string SupportedDevices { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Maximum_number_of_Media_Gateways_per_system", Order = (int)MenuIndex.General + 1, GroupName = "General")]
        public string MaximumNumberOfMediaGatewaysPerSystem { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Maximum_number_of_cameras_per_Media_Gateway", Order = (int)MenuIndex.General + 2, GroupName = "General")]
        public string MaximumNumberOfCamerasPerMediaGateway { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Maximum_number_of_clients_per_Media_Gateway", Order = (int)MenuIndex.General + 3, GroupName = "General")]
        public string MaximumNumberOfClientsPerMediaGateway { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Modules", Order = (int)MenuIndex.General + 4, GroupName = "General")]
        public string Modules { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Connections", Order = (int)MenuIndex.General + 5, GroupName = "General")]
        public string Connections { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "Language", Order = (int)MenuIndex.General + 6, GroupName = "General")]
        public string Language { get; set; }
#endregion

        /// <summary>
        /// These three still use the General group and continue its offsets at 7, 8 and 9, giving
        /// Orders 43 to 45, even though they are declared after the region closes.
        /// </summary>
        [Display(ResourceType = typeof(Lang.Resources), Name = "System_Requirement_Recommended", Order = (int)MenuIndex.General + 7, GroupName = "General")]
        public string SystemRequirementRecommended { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "System_Requirement_Minimum", Order = (int)MenuIndex.General + 8, GroupName = "General")]
        public string SystemRequirementMinimum { get; set; }

        [Display(ResourceType = typeof(Lang.Resources), Name = "System_Requirement_Operating_System", Order = (int)MenuIndex.General + 9, GroupName = "General")]
        public string SystemRequirementOperatingSystem { get; set; }

        /// <summary>
        /// Holds the starting Order of each display block, where each member adds the number of
        /// properties in the block before it. For example, PerformanceEvent = PerformanceSearch + 5
        /// = 15 + 5 = 20, the Order of RealTimeEventList, which comes just after Backup at 19.
        /// </summary>
        private enum MenuIndex {
            /// <summary>
            /// No property in this class uses Order 1, and the Performance blocks start at 2.
            /// </summary>
            Model = 1,
            PerformanceCommon = Model + 1,
            PerformanceLive = PerformanceCommon + 4,
            PerformanceSearch = PerformanceLive + 9,
            PerformanceEvent = PerformanceSearch + 5,
            Configuration = PerformanceEvent + 8,
            General = Configuration + 8,
            ETC = General + 1
        }
    }
}
