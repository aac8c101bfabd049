/*
 * Holds the feature list of one CMS software model as string properties. Each property carries a
 * DataAnnotations Display attribute whose Name is a key into the Resources class, along with a
 * group heading and a sort position. The constructor stores the model name and sets the CMS
 * category on the BaseItemInfo base, and every feature field stays null until assigned. Sort
 * positions are MenuIndex base values plus per-field offsets. Four MenuIndex sections all report
 * under the single Performance group, so the offsets alone keep the common, live, search and event
 * items in sequence within it.
 */
using System.ComponentModel.DataAnnotations;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;

namespace NetworkDesignTool.Model
{
    /// <summary>
    /// Uses the same base class and attribute scheme as CameraInfo, with a different field set and
    /// DeviceType.
    /// </summary>
    public class CmsInfo : BaseItemInfo
    {
        /// <summary>
        /// The model name is required at construction and is stored without any check for null or
        /// empty.
        /// </summary>
        public CmsInfo(string modelName)
        {
            ModelName = modelName;
            // Setting CMS here, rather than IPCAMERA, separates a CmsInfo from a CameraInfo
            // through the shared DeviceType property.
            DeviceType = FilterCategory.CMS;
        }

        /// <summary>
        /// Each section used here starts exactly one past the last position of the section before
        /// it. Positions therefore run from 2 to 45, one for each of the 44 fields, with no gaps or
        /// repeats.
        /// </summary>
        private enum MenuIndex
        {
            Model = 1,
            /// <summary>
            /// Common performance fields use offsets 0 through 3, giving positions 2 to 5.
            /// </summary>
            PerformanceCommon = 2,
            /// <summary>
            /// Live fields use offsets 0 through 8, giving positions 6 to 14.
            /// </summary>
            PerformanceLive = 6,
            /// <summary>
            /// Search fields use offsets 0 through 4, giving positions 15 to 19.
            /// </summary>
            PerformanceSearch = 15,
            /// <summary>
            /// Event fields use offsets 0 through 7, giving positions 20 to 27.
            /// </summary>
            PerformanceEvent = 20,
            /// <summary>
            /// Configuration fields use offsets 0 through 7, giving positions 28 to 35.
            /// </summary>
            Configuration = 28,
            /// <summary>
            /// General fields use offsets 0 through 9, giving positions 36 to 45, including the
            /// four fields listed under the ETC heading below.
            /// </summary>
            General = 36,
            ETC = 37,
        }

        //PerformanceCommon
        [Display(Name = "Video_Supported_Format", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceCommon + 0, GroupName = "Performance")]
        public string VideoSupportedFormat { get; set; }
        /// <summary>
        /// The property is named SupportedResolution, without the Video prefix its key carries;
        /// bindings must use the property name.
        /// </summary>
        [Display(Name = "Video_Supported_Resolution", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceCommon + 1, GroupName = "Performance")]
        public string SupportedResolution { get; set; }
        [Display(Name = "Audio_Supported_Format", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceCommon + 2, GroupName = "Performance")]
        public string AudioSupportedFormat { get; set; }
        /// <summary>
        /// PerformanceCommon + 3 = 5 is the last common position.
        /// </summary>
        [Display(Name = "Audio_Functions", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceCommon + 3, GroupName = "Performance")]
        public string AudioFunctions { get; set; }
        //PerformanceLive
        [Display(Name = "Multi_monitor", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceLive + 0, GroupName = "Performance")]
        public string LiveMultiMonitor { get; set; }
        /// <summary>
        /// LiveScreenSplitMode here and ScreenSplitMode in the search section are separate fields
        /// with separate keys.
        /// </summary>
        [Display(Name = "Screen_split_Mode", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceLive + 1, GroupName = "Performance")]
        public string LiveScreenSplitMode { get; set; }
        [Display(Name = "Sequence_Mode", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceLive + 2, GroupName = "Performance")]
        public string LiveSequenceMode { get; set; }
        [Display(Name = "PTZ_Control", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceLive + 3, GroupName = "Performance")]
        public string PTZControl { get; set; }
        /// <summary>
        /// The key starts with an underscore and must match the Resources property exactly, because
        /// a C# property name cannot begin with a digit.
        /// </summary>
        [Display(Name = "_360_Degree_Viewing", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceLive + 4, GroupName = "Performance")]
        public string DegreeViewing360 { get; set; }
        [Display(Name = "Favorite_List", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceLive + 5, GroupName = "Performance")]
        public string LiveFavoriteList { get; set; }
        /// <summary>
        /// The property keeps the lower-case spelling Mapmonitoring, which bindings must use as
        /// written.
        /// </summary>
        [Display(Name = "Map_Monitoring", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceLive + 6, GroupName = "Performance")]
        public string Mapmonitoring { get; set; }
        [Display(Name = "Simple_Recording", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceLive + 7, GroupName = "Performance")]
        public string SimpleRecording { get; set; }
        /// <summary>
        /// PerformanceLive + 8 = 14 is the last live position; search starts at 15.
        /// </summary>
        [Display(Name = "Live_Functions", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceLive + 8, GroupName = "Performance")]
        public string LiveFunctions { get; set; }
        //PerformanceSearch
        [Display(Name = "Search_mode", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceSearch + 0, GroupName = "Performance")]
        public string SearchMode { get; set; }
        /// <summary>
        /// This is the search-side split mode at PerformanceSearch + 1 = 16, independent of
        /// LiveScreenSplitMode.
        /// </summary>
        [Display(Name = "Search_Screen_split_mode", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceSearch + 1, GroupName = "Performance")]
        public string ScreenSplitMode { get; set; }
        [Display(Name = "Search_Video_Control", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceSearch + 2, GroupName = "Performance")]
        public string SearchVideoControl { get; set; }
        [Display(Name = "Search_Functions", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceSearch + 3, GroupName = "Performance")]
        public string SearchFunctions { get; set; }
        /// <summary>
        /// PerformanceSearch + 4 = 19 is the last search position.
        /// </summary>
        [Display(Name = "Backup", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceSearch + 4, GroupName = "Performance")]
        public string Backup { get; set; }
        //PerformanceEvent
        [Display(Name = "Real_time_event_list", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceEvent + 0, GroupName = "Performance")]
        public string RealTimeEventList { get; set; }
        /// <summary>
        /// PerformanceEvent + 1 = 21.
        /// </summary>
        [Display(Name = "Searching_events", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceEvent + 1, GroupName = "Performance")]
        public string SearchingEvents { get; set; }
        [Display(Name = "Event_Reporting", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceEvent + 2, GroupName = "Performance")]
        public string EventReporting { get; set; }
        [Display(Name = "Event_Confirming", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceEvent + 3, GroupName = "Performance")]
        public string EventConfirming { get; set; }
        [Display(Name = "Event_History", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceEvent + 4, GroupName = "Performance")]
        public string EventHistory { get; set; }
        /// <summary>
        /// InstantViewer and InstantPlayer are separate fields, at PerformanceEvent + 5 = 25 and
        /// PerformanceEvent + 6 = 26.
        /// </summary>
        [Display(Name = "Instant_Viewer", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceEvent + 5, GroupName = "Performance")]
        public string InstantViewer { get; set; }
        [Display(Name = "Instant_Player", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceEvent + 6, GroupName = "Performance")]
        public string InstantPlayer { get; set; }
        /// <summary>
        /// PerformanceEvent + 7 = 27 closes the event items, which are still in the Performance
        /// group.
        /// </summary>
        [Display(Name = "Event_Action", ResourceType = typeof(Resources), Order = (int)MenuIndex.PerformanceEvent + 7, GroupName = "Performance")]
        public string EventAction { get; set; }
        //Configuration
        [Display(Name = "Site_User_management", ResourceType = typeof(Resources), Order = (int)MenuIndex.Configuration + 0, GroupName = "Configuration")]
        public string SiteUserManagement { get; set; }
        /// <summary>
        /// Configuration + 1 = 29.
        /// </summary>
        [Display(Name = "Device_management", ResourceType = typeof(Resources), Order = (int)MenuIndex.Configuration + 1, GroupName = "Configuration")]
        public string DeviceManagement { get; set; }
        [Display(Name = "Screen_management_Layouts", ResourceType = typeof(Resources), Order = (int)MenuIndex.Configuration + 2, GroupName = "Configuration")]
        public string ScreenManagementLayouts { get; set; }
        /// <summary>
        /// Layouts and monitor screen management are split into two strings, at Configuration + 2 =
        /// 30 and Configuration + 3 = 31.
        /// </summary>
        [Display(Name = "Screen_management_Monitor", ResourceType = typeof(Resources), Order = (int)MenuIndex.Configuration + 3, GroupName = "Configuration")]
        public string ScreenManagementMonitor { get; set; }
        /// <summary>
        /// Inside this class the bare name Environment refers to this string property, so the
        /// System.Environment type must be written with its namespace here.
        /// </summary>
        [Display(Name = "Environment", ResourceType = typeof(Resources), Order = (int)MenuIndex.Configuration + 4, GroupName = "Configuration")]
        public string Environment { get; set; }
        [Display(Name = "System_settings", ResourceType = typeof(Resources), Order = (int)MenuIndex.Configuration + 5, GroupName = "Configuration")]
        public string SystemSettings { get; set; }
        [Display(Name = "Time_synchronization", ResourceType = typeof(Resources), Order = (int)MenuIndex.Configuration + 6, GroupName = "Configuration")]
        public string TimeSynchronization { get; set; }
        /// <summary>
        /// Update is a plain string property, not a method; Configuration + 7 = 35 closes the
        /// section.
        /// </summary>
        [Display(Name = "Update", ResourceType = typeof(Resources), Order = (int)MenuIndex.Configuration + 7, GroupName = "Configuration")]
        public string Update { get; set; }
        //General
        [Display(Name = "Supported_devices", ResourceType = typeof(Resources), Order = (int)MenuIndex.General + 0, GroupName = "General")]
        public string SupportedDevices { get; set; }
        /// <summary>
        /// The maximum counts are stored as text. Callers needing numbers must parse them and
        /// handle null or non-numeric values.
        /// </summary>
        [Display(Name = "Maximum_number_of_Media_Gateways_per_system", ResourceType = typeof(Resources), Order = (int)MenuIndex.General + 1, GroupName = "General")]
        public string MaximumNumberOfMediaGatewaysPerSystem { get; set; }
        [Display(Name = "Maximum_number_of_cameras_per_Media_Gateway", ResourceType = typeof(Resources), Order = (int)MenuIndex.General + 2, GroupName = "General")]
        public string MaximumNumberOfCamerasPerMediaGateway { get; set; }
        /// <summary>
        /// General + 3 = 39.
        /// </summary>
        [Display(Name = "Maximum_number_of_clients_per_Media_Gateway", ResourceType = typeof(Resources), Order = (int)MenuIndex.General + 3, GroupName = "General")]
        public string MaximumNumberOfClientsPerMediaGateway { get; set; }
        [Display(Name = "Modules", ResourceType = typeof(Resources), Order = (int)MenuIndex.General + 4, GroupName = "General")]
        public string Modules { get; set; }
        /// <summary>
        /// General + 5 = 41.
        /// </summary>
        [Display(Name = "Connections", ResourceType = typeof(Resources), Order = (int)MenuIndex.General + 5, GroupName = "General")]
        public string Connections { get; set; }
        //ETC
        [Display(Name = "Language", ResourceType = typeof(Resources), Order = (int)MenuIndex.General + 6, GroupName = "General")]
        public string Language { get; set; }
        /// <summary>
        /// These fields sit under the ETC heading but use the General base and the General group.
        /// They therefore follow Language, at General + 6 = 42, within the same section.
        /// </summary>
        [Display(Name = "System_Requirement_Recommended", ResourceType = typeof(Resources), Order = (int)MenuIndex.General + 7, GroupName = "General")]
        public string SystemRequirementRecommended { get; set; }
        [Display(Name = "System_Requirement_Minimum", ResourceType = typeof(Resources), Order = (int)MenuIndex.General + 8, GroupName = "General")]
        public string SystemRequirementMinimum { get; set; }
        /// <summary>
        /// General + 9 = 45 is the highest position in this class.
        /// </summary>
        [Display(Name = "System_Requirement_Operating_System", ResourceType = typeof(Resources), Order = (int)MenuIndex.General + 9, GroupName = "General")]
        public string SystemRequirementOperatingSystem { get; set; }
    }
}
