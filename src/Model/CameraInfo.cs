/*
 * Holds the published specification of one IP camera model as a flat set of string properties.
 * Each property carries a DataAnnotations Display attribute with a label, a group heading and a
 * sort position. The constructor records the model name and category on the BaseItemInfo base.
 * Every specification field stays null until something assigns it. Sort positions come from the
 * private MenuIndex enum: each group has a base number, and each field adds its offset within the
 * group. Fields marked Browsable(false) can still be read and written in code but are hidden from
 * property-grid style views, and their positions are fixed numbers rather than MenuIndex sums.
 */
using System.ComponentModel.DataAnnotations;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;

namespace NetworkDesignTool.Model
{
    /// <summary>
    /// Adds only attribute-tagged string fields to BaseItemInfo and no behavior of its own, so all
    /// logic that reads or fills a camera's specs lives outside this class.
    /// </summary>
    public class CameraInfo : BaseItemInfo
    {
        /// <summary>
        /// The model name must be given up front, since there is no parameterless constructor; a
        /// null or empty name is passed through unchecked.
        /// </summary>
        public CameraInfo(string modelName)
        {
            // ModelName and DeviceType live on BaseItemInfo. Setting DeviceType here means every
            // CameraInfo carries IPCAMERA, while CmsInfo sets CMS, so the two types can be told
            // apart through the shared property.
            ModelName = modelName;
            // No other property is initialized, so every specification string below starts as
            // null; code that reads these fields must handle null.
            DeviceType = FilterCategory.IPCAMERA;
        }

        /// <summary>
        /// A field's Order is its group's base value plus its offset within the group. Adding a
        /// field in the middle of a group means shifting the later offsets, or the bases after it,
        /// by hand.
        /// </summary>
        private enum MenuIndex
        {
            /// <summary>
            /// Model + 1 = 2 is the position of Camera_Type, the only Product Info field, which is
            /// also explicitly marked Browsable(true).
            /// </summary>
            Model = 1,
            /// <summary>
            /// Video fields use offsets 0 through 6, so their positions run from 2 to 8.
            /// </summary>
            Video = 2,
            /// <summary>
            /// Lens fields use offsets 0 through 8, giving positions 9 to 17. The hidden
            /// FocalLength_Min and FocalLength_Max use a fixed 2 instead.
            /// </summary>
            Lens = 9,
            /// <summary>
            /// Pan/tilt/rotate fields use offsets 0 through 6, giving positions 16 to 22.
            /// </summary>
            PanTiltRotate = 16,
            /// <summary>
            /// Operational fields use offsets 0 through 11, giving positions 23 to 34.
            /// </summary>
            Operational = 23,
            /// <summary>
            /// Network fields use offsets 0 through 14, giving positions 33 to 47.
            /// </summary>
            Network = 33,
            /// <summary>
            /// Environmental has two fields, at positions 47 and 48.
            /// </summary>
            Environmental = 47,
            /// <summary>
            /// Electrical has two fields, at positions 49 and 50.
            /// </summary>
            Electrical = 49,
            /// <summary>
            /// Mechanical has two fields, at positions 51 and 52.
            /// </summary>
            Mechanical = 51,
            /// <summary>
            /// ETC holds only Bandwidth_Type, at position 53, the highest value derived from
            /// MenuIndex.
            /// </summary>
            ETC = 53,
        }

        //Product Info
        [Display(Name = "Camera_Type", ResourceType = typeof(Resources), Order = (int)MenuIndex.Model + 1, GroupName = "Product Info")]
        [System.ComponentModel.Browsable(true)]
        public string CameraType { get; set; }
        //VIDEO
        [Display(Name = "Imaging_Sensor_Type", ResourceType = typeof(Resources), Order = (int)MenuIndex.Video + 0, GroupName = "VIDEO")]
        public string ImagingSensorType { get; set; }
        /// <summary>
        /// With ResourceType set, Name is a key and not display text. DisplayAttribute.GetName
        /// returns the Resources static property of that name, so renaming the key in Resources
        /// without updating it here makes the lookup throw.
        /// </summary>
        [Display(Name = "Imaging_Sensor_Size", ResourceType = typeof(Resources), Order = (int)MenuIndex.Video + 1, GroupName = "VIDEO")]
        public string ImagingSensorSize { get; set; }
        /// <summary>
        /// Video + 2 = 4. The label text comes from Resources, so a translation change needs no
        /// edit here.
        /// </summary>
        [Display(Name = "Megapixel_Sensor", ResourceType = typeof(Resources), Order = (int)MenuIndex.Video + 2, GroupName = "VIDEO")]
        public string MegapixelSensor { get; set; }
        [Display(Name = "Sensor_size_in_Megapixel", ResourceType = typeof(Resources), Order = (int)MenuIndex.Video + 3, GroupName = "VIDEO")]
        public string SensorSizeInMegapixel { get; set; }
        /// <summary>
        /// The key must match the Resources property name character for character, doubled
        /// underscores included.
        /// </summary>
        [Display(Name = "Min_Illumination__Color_", ResourceType = typeof(Resources), Order = (int)MenuIndex.Video + 4, GroupName = "VIDEO")]
        public string MinIlluminationColor { get; set; }
        /// <summary>
        /// The colour and black-and-white minimum illumination values are stored as two separate
        /// strings at Video + 4 = 6 and Video + 5 = 7.
        /// </summary>
        [Display(Name = "Min_Illumination__B_W_", ResourceType = typeof(Resources), Order = (int)MenuIndex.Video + 5, GroupName = "VIDEO")]
        public string MinIlluminationBW { get; set; }
        /// <summary>
        /// Video + 6 = 8 is the last Video position; the Lens base of 9 follows it.
        /// </summary>
        [Display(Name = "Analog_Video_Output__For_Installation_", ResourceType = typeof(Resources), Order = (int)MenuIndex.Video + 6, GroupName = "VIDEO")]
        public string AnalogVideoOutput { get; set; }
        //LENS
        [Display(Name = "Built_in_Lens", ResourceType = typeof(Resources), Order = (int)MenuIndex.Lens + 0, GroupName = "LENS")]
        public string BuiltInLens { get; set; }
        /// <summary>
        /// Lens + 1 = 10. Like every field here, the value is free text with no format check.
        /// </summary>
        [Display(Name = "Lens_Type", ResourceType = typeof(Resources), Order = (int)MenuIndex.Lens + 1, GroupName = "LENS")]
        public string LensType { get; set; }
        [Display(Name = "Focus_Type", ResourceType = typeof(Resources), Order = (int)MenuIndex.Lens + 2, GroupName = "LENS")]
        public string FocusType { get; set; }
        [Display(Name = "Focus_Control", ResourceType = typeof(Resources), Order = (int)MenuIndex.Lens + 3, GroupName = "LENS")]
        public string FocusControl { get; set; }
        /// <summary>
        /// Focal length is a single free-text string. FocalLength_Min and FocalLength_Max are
        /// separate properties, and nothing in this class keeps the three in step.
        /// </summary>
        [Display(Name = "Focal_Length", ResourceType = typeof(Resources), Order = (int)MenuIndex.Lens + 4, GroupName = "LENS")]
        public string FocalLength { get; set; }
        /// <summary>
        /// Optical zoom is kept here. OpticalZoomRatio, which is hidden, and DigitalZoomRatio, in
        /// the Operational group, are other independent fields.
        /// </summary>
        [Display(Name = "Zoom_Ratio", ResourceType = typeof(Resources), Order = (int)MenuIndex.Lens + 5, GroupName = "LENS")]
        public string ZoomRatio { get; set; }
        [Display(Name = "Max_Aperture_Ratio", ResourceType = typeof(Resources), Order = (int)MenuIndex.Lens + 6, GroupName = "LENS")]
        public string MaxApertureRatio { get; set; }
        [Display(Name = "Angular_Field_of_View", ResourceType = typeof(Resources), Order = (int)MenuIndex.Lens + 7, GroupName = "LENS")]
        public string AngularFieldOfView { get; set; }
        /// <summary>
        /// Lens + 8 = 17 is the last Lens position.
        /// </summary>
        [Display(Name = "Min_Object_Distance", ResourceType = typeof(Resources), Order = (int)MenuIndex.Lens + 8, GroupName = "LENS")]
        public string MinObjectDistance { get; set; }
        /// <summary>
        /// There is no ResourceType, so the Name text is used as the label exactly as written.
        /// Browsable(false) hides the field from property-grid views, while code can still set it.
        /// </summary>
        [Display(Name = "FocalLength_Min", Order = 2, GroupName = "LENS")]
        [System.ComponentModel.Browsable(false)]
        public string FocalLength_Min { get; set; }
        /// <summary>
        /// Has the same fixed Order 2 as FocalLength_Min, so the two report an identical sort
        /// position.
        /// </summary>
        [Display(Name = "FocalLength_Max", Order = 2, GroupName = "LENS")]
        [System.ComponentModel.Browsable(false)]
        public string FocalLength_Max { get; set; }
        //PAN/TILT/ROTATE
        [Display(Name = "Pan_Range", ResourceType = typeof(Resources), Order = (int)MenuIndex.PanTiltRotate + 0, GroupName = "PAN/TILT/ROTATE")]
        public string PanRange { get; set; }
        /// <summary>
        /// Preset and manual pan speeds are separate strings, at PanTiltRotate + 1 = 17 and
        /// PanTiltRotate + 2 = 18.
        /// </summary>
        [Display(Name = "Pan_Speed__Preset_", ResourceType = typeof(Resources), Order = (int)MenuIndex.PanTiltRotate + 1, GroupName = "PAN/TILT/ROTATE")]
        public string PanSpeedPreset { get; set; }
        [Display(Name = "Pan_Speed__Manual_", ResourceType = typeof(Resources), Order = (int)MenuIndex.PanTiltRotate + 2, GroupName = "PAN/TILT/ROTATE")]
        public string PanSpeedManual { get; set; }
        [Display(Name = "Tilt_Range", ResourceType = typeof(Resources), Order = (int)MenuIndex.PanTiltRotate + 3, GroupName = "PAN/TILT/ROTATE")]
        public string TiltRange { get; set; }
        /// <summary>
        /// Tilt speeds follow the same preset and manual split as pan, at PanTiltRotate + 4 = 20
        /// and PanTiltRotate + 5 = 21.
        /// </summary>
        [Display(Name = "Tilt_Speed__Preset_", ResourceType = typeof(Resources), Order = (int)MenuIndex.PanTiltRotate + 4, GroupName = "PAN/TILT/ROTATE")]
        public string TiltSpeedPreset { get; set; }
        [Display(Name = "Tilt_Speed__Manual_", ResourceType = typeof(Resources), Order = (int)MenuIndex.PanTiltRotate + 5, GroupName = "PAN/TILT/ROTATE")]
        public string TiltSpeedManual { get; set; }
        /// <summary>
        /// The preset count is stored as text like every other field. A caller needing a number
        /// must parse it and handle null or non-numeric values.
        /// </summary>
        [Display(Name = "Number_of_Presets", ResourceType = typeof(Resources), Order = (int)MenuIndex.PanTiltRotate + 6, GroupName = "PAN/TILT/ROTATE")]
        public string NumberOfPresets { get; set; }
        //OPERATIONAL
        [Display(Name = "Digital_Zoom_Ratio", ResourceType = typeof(Resources), Order = (int)MenuIndex.Operational + 0, GroupName = "OPERATIONAL")]
        public string DigitalZoomRatio { get; set; }
        /// <summary>
        /// Operational + 1 = 24. Day/night support is a string, not a flag, so callers compare
        /// text.
        /// </summary>
        [Display(Name = "Day_Night", ResourceType = typeof(Resources), Order = (int)MenuIndex.Operational + 1, GroupName = "OPERATIONAL")]
        public string DayNight { get; set; }
        /// <summary>
        /// There is no ResourceType here, so the label is the literal WDR and is not looked up in
        /// Resources.
        /// </summary>
        [Display(Name = "WDR", Order = (int)MenuIndex.Operational + 2, GroupName = "OPERATIONAL")]
        public string WDR { get; set; }
        [Display(Name = "Built_in_IR_LED", ResourceType = typeof(Resources), Order = (int)MenuIndex.Operational + 3, GroupName = "OPERATIONAL")]
        public string BuiltInIRLED { get; set; }
        [Display(Name = "Tampering_Detection", ResourceType = typeof(Resources), Order = (int)MenuIndex.Operational + 4, GroupName = "OPERATIONAL")]
        public string TamperingDetection { get; set; }
        [Display(Name = "Face_Detection", ResourceType = typeof(Resources), Order = (int)MenuIndex.Operational + 5, GroupName = "OPERATIONAL")]
        public string FaceDetection { get; set; }
        [Display(Name = "Audio_Detection", ResourceType = typeof(Resources), Order = (int)MenuIndex.Operational + 6, GroupName = "OPERATIONAL")]
        public string AudioDetection { get; set; }
        /// <summary>
        /// The resource key spells out the slot description, while the property is just
        /// LocalStorage; code that binds by property name must use LocalStorage.
        /// </summary>
        [Display(Name = "Local_Storage_SD_memory_slot_", ResourceType = typeof(Resources), Order = (int)MenuIndex.Operational + 7, GroupName = "OPERATIONAL")]
        public string LocalStorage { get; set; }
        [Display(Name = "Defog", ResourceType = typeof(Resources), Order = (int)MenuIndex.Operational + 8, GroupName = "OPERATIONAL")]
        public string Defog { get; set; }
        /// <summary>
        /// Alarm input and output are separate strings at Operational + 9 = 32 and Operational + 10
        /// = 33.
        /// </summary>
        [Display(Name = "Alarm_Input", ResourceType = typeof(Resources), Order = (int)MenuIndex.Operational + 9, GroupName = "OPERATIONAL")]
        public string AlarmInput { get; set; }
        [Display(Name = "Alarm_Output", ResourceType = typeof(Resources), Order = (int)MenuIndex.Operational + 10, GroupName = "OPERATIONAL")]
        public string AlarmOutput { get; set; }
        /// <summary>
        /// Operational + 11 = 34 is the last Operational position.
        /// </summary>
        [Display(Name = "RS_485_Support", ResourceType = typeof(Resources), Order = (int)MenuIndex.Operational + 11, GroupName = "OPERATIONAL")]
        public string RS485Support { get; set; }
        //NETWORK
        [Display(Name = "Video_Compression", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 0, GroupName = "NETWORK")]
        public string VideoCompression { get; set; }
        /// <summary>
        /// MaxFramerateH264, the hidden field lower down, is a separate property with its own fixed
        /// position and is not derived from this one.
        /// </summary>
        [Display(Name = "Max_Framerate", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 1, GroupName = "NETWORK")]
        public string MaxFramerate { get; set; }
        [Display(Name = "Max_Streaming_Capability", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 2, GroupName = "NETWORK")]
        public string MaxStreamingCapability { get; set; }
        [Display(Name = "Crop_Encoding", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 3, GroupName = "NETWORK")]
        public string CropEncoding { get; set; }
        /// <summary>
        /// BiDirectionalAudio, the hidden FullDuplexAudio and the hidden AudioSupport are three
        /// independent strings.
        /// </summary>
        [Display(Name = "Bi_directional_Audio", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 4, GroupName = "NETWORK")]
        public string BiDirectionalAudio { get; set; }
        [Display(Name = "Audio_Compression", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 5, GroupName = "NETWORK")]
        public string AudioCompression { get; set; }
        [Display(Name = "Max_User_Access", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 6, GroupName = "NETWORK")]
        public string MaxUserAccess { get; set; }
        /// <summary>
        /// The property name collapses the key's punctuation to HTTPSSSLAuthentication; bindings
        /// must use that spelling.
        /// </summary>
        [Display(Name = "HTTPS_SSL__Authentication", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 7, GroupName = "NETWORK")]
        public string HTTPSSSLAuthentication { get; set; }
        [Display(Name = "Digest_Authentication", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 8, GroupName = "NETWORK")]
        public string DigestAuthentication { get; set; }
        [Display(Name = "IP_Address_Filtering", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 9, GroupName = "NETWORK")]
        public string IPAddressFiltering { get; set; }
        /// <summary>
        /// Network + 10 = 43.
        /// </summary>
        [Display(Name = "IEEE_8021x_Authentication", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 10, GroupName = "NETWORK")]
        public string IEEE8021xAuthentication { get; set; }
        [Display(Name = "User_Access_Log", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 11, GroupName = "NETWORK")]
        public string UserAccessLog { get; set; }
        /// <summary>
        /// Network + 12 = 45.
        /// </summary>
        [Display(Name = "ONVIF_Conformance", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 12, GroupName = "NETWORK")]
        public string ONVIFConformance { get; set; }
        [Display(Name = "IPv6_Support", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 13, GroupName = "NETWORK")]
        public string IPv6Support { get; set; }
        /// <summary>
        /// Network + 14 = 47 is the last Network position.
        /// </summary>
        [Display(Name = "SmartViewer_Compatible", ResourceType = typeof(Resources), Order = (int)MenuIndex.Network + 14, GroupName = "NETWORK")]
        public string SmartViewerCompatible { get; set; }
        //ENVIRONMENTAL
        [Display(Name = "Operating_Humidity", ResourceType = typeof(Resources), Order = (int)MenuIndex.Environmental + 0, GroupName = "ENVIRONMENTAL")]
        public string OperatingHumidity { get; set; }
        /// <summary>
        /// Environmental + 1 = 48. OperatingTemperature is hidden further down with a fixed Order
        /// of 47.
        /// </summary>
        [Display(Name = "IP_Rating", ResourceType = typeof(Resources), Order = (int)MenuIndex.Environmental + 1, GroupName = "ENVIRONMENTAL")]
        public string IPRating { get; set; }
        //ELECTRICAL
        [Display(Name = "Input_Voltage", ResourceType = typeof(Resources), Order = (int)MenuIndex.Electrical + 0, GroupName = "ELECTRICAL")]
        public string InputVoltage { get; set; }
        /// <summary>
        /// Electrical + 1 = 50. PowerSupply is a separate hidden field with a fixed Order of 49.
        /// </summary>
        [Display(Name = "Power_over_Ethernet", ResourceType = typeof(Resources), Order = (int)MenuIndex.Electrical + 1, GroupName = "ELECTRICAL")]
        public string PowerOverEthernet { get; set; }
        //MECHANICAL
        [Display(Name = "Outdoor_Use", ResourceType = typeof(Resources), Order = (int)MenuIndex.Mechanical + 0, GroupName = "MECHANICAL")]
        public string OutdoorUse { get; set; }
        /// <summary>
        /// Mechanical + 1 = 52.
        /// </summary>
        [Display(Name = "Vandal_Housing", ResourceType = typeof(Resources), Order = (int)MenuIndex.Mechanical + 1, GroupName = "MECHANICAL")]
        public string VandalHousing { get; set; }
        //ETC
        [Display(Name = "Bandwidth_Type", ResourceType = typeof(Resources), Order = (int)MenuIndex.ETC + 0, GroupName = "ETC")]
        public string BandwidthType { get; set; }
        //BrowsableFalse
        [Display(Name = "Focal Length (Min.-Max.)", Order = 2, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string FocalLengthMinMax { get; set; }
        /// <summary>
        /// The Order values from here on are plain numbers, not MenuIndex sums, so changing a
        /// MenuIndex base does not move these hidden fields.
        /// </summary>
        [Display(Name = "Optical_Zoom_Ratio", ResourceType = typeof(Resources), Order = 2, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string OpticalZoomRatio { get; set; }
        /// <summary>
        /// Mount_Type keeps the underscore in its property name, which callers and bindings must
        /// use exactly.
        /// </summary>
        [Display(Name = "Mount_Type", ResourceType = typeof(Resources), Order = 9, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string Mount_Type { get; set; }
        /// <summary>
        /// There is no ResourceType, so the label text, punctuation included, is shown as written.
        /// </summary>
        [Display(Name = "Max. Framerate (H.264)", Order = 35, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string MaxFramerateH264 { get; set; }
        /// <summary>
        /// Fixed Order 36, grouped under BrowsableFalse with the other hidden fields.
        /// </summary>
        [Display(Name = "Video_Analytics", ResourceType = typeof(Resources), Order = 36, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string VideoAnalytics { get; set; }
        /// <summary>
        /// Fixed Order 48.
        /// </summary>
        [Display(Name = "Max_Resolution", ResourceType = typeof(Resources), Order = 48, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string MaxResolution { get; set; }
        /// <summary>
        /// A literal label with no resource lookup; fixed Order 49.
        /// </summary>
        [Display(Name = "Full duplex audio", Order = 49, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string FullDuplexAudio { get; set; }
        /// <summary>
        /// Fixed Order 50, with its key looked up in Resources.
        /// </summary>
        [Display(Name = "Audio_Support", ResourceType = typeof(Resources), Order = 50, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string AudioSupport { get; set; }
        /// <summary>
        /// Fixed Order 47.
        /// </summary>
        [Display(Name = "Operating_Temperature", ResourceType = typeof(Resources), Order = 47, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string OperatingTemperature { get; set; }
        /// <summary>
        /// Fixed Order 49, the same number as FullDuplexAudio.
        /// </summary>
        [Display(Name = "Power_Supply", ResourceType = typeof(Resources), Order = 49, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string PowerSupply { get; set; }
        /// <summary>
        /// Min_Illumination and MinIllumination below are two distinct properties with the same
        /// resource key and position; each holds its own value.
        /// </summary>
        [Display(Name = "Min_Illumination", ResourceType = typeof(Resources), Order = 1, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string Min_Illumination { get; set; }
        /// <summary>
        /// The property name has no underscore, and it is a different member from Min_Illumination
        /// above.
        /// </summary>
        [Display(Name = "Min_Illumination", ResourceType = typeof(Resources), Order = 1, GroupName = "BrowsableFalse")]
        [System.ComponentModel.Browsable(false)]
        public string MinIllumination { get; set; }
    }
}
