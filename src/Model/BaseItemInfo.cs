/*
 * Defines product records: a base item and two device types, an analog camera and a DVR, that
 * carry a model name, a device type, an image and a total cost equal to count times unit cost. The
 * base class raises change notifications for that image and for the three cost values, and keeps
 * the total in step with the other two. The subclasses add many specification values. Each value
 * has a Display attribute, which gives a resource key for its localized label, a group name and a
 * sort order. That order is a private per-class MenuIndex base plus an offset. Browsable(false)
 * keeps a property out of a property grid. Constructors stamp DeviceType from FilterCategory
 * constants, and equality between items rests on ModelName alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;


using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.Model
{
    /// <summary>
    /// Base for both device records here. Only Image, TotalCount, UnitCost and TotalCost raise
    /// PropertyChanged, through ViewModelBase.OnPropertyChanged, so a bound view refreshes only for
    /// those four. The other auto-properties change without any notification.
    /// </summary>
    public class BaseItemInfo : ViewModelBase, IEquatable<BaseItemInfo>
    {
        /// <summary>
        /// Set by each subclass constructor from a FilterCategory constant and hidden from the
        /// grid. Its order 0 would place it ahead of ModelName's 1.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Type", Order = 0, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public string DeviceType { get; set; }

        /// <summary>
        /// Order 1 matches MenuIndex.Model in both subclasses, so the model name leads the Product
        /// Info group. It is also the only value Equals compares.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Model", Order = 1, GroupName = "Product Info")]
        [Browsable(true)]
        public string ModelName { get; set; }

        private string image;

        [Browsable(false)]
        public string Image
        {
            get { return image; }
            set
            {
                // Assigning the same string again raises no notification, because strings compare
                // by value here.
                if (value != image)
                {
                    image = value;

                    this.OnPropertyChanged("Image");
                }
            }
        }

        /// <summary>
        /// Backing count that is multiplied with unitCost whenever either one changes, so the two
        /// fields together determine totalCost.
        /// </summary>
        private int totalCount;

        [Browsable(false)]
        public int TotalCount
        {
            get { return totalCount; }
            set
            {
                if (value != totalCount)
                {
                    totalCount = value;

                    // TotalCount's notification fires before the total is recomputed, so a handler
                    // reacting to TotalCount still reads the previous TotalCost.
                    this.OnPropertyChanged("TotalCount");

                    // The int count is widened to double before multiplying. For example, count 4
                    // with unit cost 12.5 gives 50.0. The TotalCost setter then notifies only if
                    // 50.0 differs from the old total.
                    TotalCost = totalCount * unitCost;
                }
            }
        }

        private double unitCost;

        [Browsable(false)]
        public double UnitCost
        {
            get { return unitCost; }
            set
            {
                // The double comparison is exact, so reassigning the same price neither notifies
                // nor recomputes the total.
                if (value != unitCost)
                {
                    unitCost = value;

                    this.OnPropertyChanged("UnitCost");

                    // Uses the same formula as the TotalCount setter, so the total always reflects
                    // the latest pair. With count 0 the total stays 0 whatever the unit cost is.
                    TotalCost = totalCount * unitCost;
                }
            }
        }

        private double totalCost;

        [Browsable(false)]
        public double TotalCost
        {
            get { return totalCost; }
            // Publicly settable, but the next change to TotalCount or UnitCost replaces any value
            // written here with count times unit cost.
            set
            {
                if (value != totalCost)
                {
                    totalCost = value;

                    this.OnPropertyChanged("TotalCost");
                }
            }
        }

        /// <summary>
        /// Two items are equal when their ModelName strings match under ordinal, case-sensitive
        /// string equality, regardless of subclass, vendor, count or cost. An AnalogCameraInfo and
        /// a DvrInfo with the same model name compare equal, and two items whose names are both
        /// null are equal too. The argument's ModelName is read directly, so callers must not pass
        /// null.
        /// </summary>
        public bool Equals(BaseItemInfo item)
        {
            return this.ModelName == item.ModelName;
        }
    }

    /// <summary>
    /// Specification sheet for an analog camera. Every spec value is a free-form string, grouped in
    /// the grid under VIDEO, LENS, PAN/TILT/ROTATE, OPERATIONAL, ENVIRONMENTAL, ELECTRICAL,
    /// MECHANICAL and ACC, and sorted by the private MenuIndex bases at the end of the class.
    /// </summary>
    public class AnalogCameraInfo : BaseItemInfo
    {
        /// <summary>
        /// Sets the three identifying values. Every specification string stays null until a caller
        /// assigns it.
        /// </summary>
        public AnalogCameraInfo(string modelName, string vendor)
        {
            ModelName = modelName;
            Vendor = vendor;
            DeviceType = FilterCategory.ANALOGCAMERA;
        }

        /// <summary>
        /// Same as the two-argument constructor except that Vendor stays null.
        /// </summary>
        public AnalogCameraInfo(string modelName)
        {
            ModelName = modelName;
            DeviceType = FilterCategory.ANALOGCAMERA;
        }

        /// <summary>
        /// Order evaluates to 2 (Model 1 plus 1), which places the camera type directly after the
        /// model name in Product Info.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Camera_Type", Order = (int)MenuIndex.Model + 1, GroupName = "Product Info")]
        [Browsable(true)]
        public string CameraType { get; set; }

        /// <summary>
        /// Declared here rather than on BaseItemInfo, so code holding only a BaseItemInfo reference
        /// cannot read it. DvrInfo declares its own separate Vendor.
        /// </summary>
        [Browsable(false)]
        public string Vendor { get; set; }

        /// <summary>
        /// VIDEO orders run from 3 for this property up to 16 for the hidden MinIllumination, which
        /// fills every slot below Lens at 17.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Imaging_Device", Order = ((int)MenuIndex.Video) + 0, GroupName = "VIDEO")]
        public string ImagingDevice { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Imaging_Sensor_Size", Order = ((int)MenuIndex.Video) + 1, GroupName = "VIDEO")]
        public string ImagingSensorSize { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Scanning_System", Order = ((int)MenuIndex.Video) + 2, GroupName = "VIDEO")]
        public string ScanningSystem { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Horizontal_Resolution__Color_", Order = ((int)MenuIndex.Video) + 3, GroupName = "VIDEO")]
        public string HorizontalResolutionColor { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Min_Illumination__Color_", Order = ((int)MenuIndex.Video) + 4, GroupName = "VIDEO")]
        public string MinIlluminationColor { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Min_Illumination__B_W_", Order = ((int)MenuIndex.Video) + 5, GroupName = "VIDEO")]
        public string MinIlluminationBW { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "S_N_Ratio", Order = ((int)MenuIndex.Video) + 6, GroupName = "VIDEO")]
        public string SNRatio { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Video_Output", Order = ((int)MenuIndex.Video) + 7, GroupName = "VIDEO")]
        public string VideoOutput { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Image_Resolution", Order = ((int)MenuIndex.Video) + 8, GroupName = "VIDEO")]
        public string ImageResolution { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Sensor_pitch", Order = ((int)MenuIndex.Video) + 9, GroupName = "VIDEO")]
        public string Sensorpitch { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Measured_wavelength_range", Order = ((int)MenuIndex.Video) + 10, GroupName = "VIDEO")]
        public string Measuredwavelengthrange { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Video_ratio__Sensor_", Order = ((int)MenuIndex.Video) + 11, GroupName = "VIDEO")]
        public string VideoratioSensor { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Thermal_sensitivity__NETD_", Order = ((int)MenuIndex.Video) + 12, GroupName = "VIDEO")]
        public string ThermalsensitivityNETD { get; set; }

        /// <summary>
        /// Hidden alongside the visible colour and black-and-white illumination values. Its order
        /// 16 matters only if it is made browsable.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Min_Illumination", Order = ((int)MenuIndex.Video) + 13, GroupName = "VIDEO")]
        [Browsable(false)]
        public string MinIllumination { get; set; }


        /// <summary>
        /// LENS orders run 17 to 26, ending just before PanTiltRotate's base of 27.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Focal_Length", Order = ((int)MenuIndex.Lens) + 0, GroupName = "LENS")]
        public string FocalLength { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Zoom_Ratio", Order = ((int)MenuIndex.Lens) + 1, GroupName = "LENS")]
        public string ZoomRatio { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Max_Aperture_Ratio", Order = ((int)MenuIndex.Lens) + 2, GroupName = "LENS")]
        public string MaxApertureRatio { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Angular_Field_of_View", Order = ((int)MenuIndex.Lens) + 3, GroupName = "LENS")]
        public string AngularFieldofView { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Min_Object_Distance", Order = ((int)MenuIndex.Lens) + 4, GroupName = "LENS")]
        public string MinObjectDistance { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Focus_Type", Order = ((int)MenuIndex.Lens) + 5, GroupName = "LENS")]
        public string FocusType { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Built_in_Lens", Order = ((int)MenuIndex.Lens) + 6, GroupName = "LENS")]
        public string BuiltinLens { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Lens_Type", Order = ((int)MenuIndex.Lens) + 7, GroupName = "LENS")]
        public string Lenstype { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Mount_Type", Order = ((int)MenuIndex.Lens) + 8, GroupName = "LENS")]
        public string MountType { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "IFOV__Instaneous_Filed_of_View_", Order = ((int)MenuIndex.Lens) + 9, GroupName = "LENS")]
        public string IFOV { get; set; }


        /// <summary>
        /// Visible PAN/TILT/ROTATE properties take orders 27 to 37, which stops short of
        /// Operational's base of 38.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Pan_Range", Order = ((int)MenuIndex.PanTiltRotate) + 0, GroupName = "PAN/TILT/ROTATE")]
        public string PanRange { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Pan_Speed__Preset_", Order = ((int)MenuIndex.PanTiltRotate) + 1, GroupName = "PAN/TILT/ROTATE")]
        public string PanSpeedPreset { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Pan_Speed__Manual_", Order = ((int)MenuIndex.PanTiltRotate) + 2, GroupName = "PAN/TILT/ROTATE")]
        public string PanSpeedManual { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Tilt_Range", Order = ((int)MenuIndex.PanTiltRotate) + 3, GroupName = "PAN/TILT/ROTATE")]
        public string TiltRange { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Tilt_Speed__Preset_", Order = ((int)MenuIndex.PanTiltRotate) + 4, GroupName = "PAN/TILT/ROTATE")]
        public string TiltSpeedPreset { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Tilt_Speed__Manual_", Order = ((int)MenuIndex.PanTiltRotate) + 5, GroupName = "PAN/TILT/ROTATE")]
        public string TiltSpeedManual { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Number_of_Presets", Order = ((int)MenuIndex.PanTiltRotate) + 6, GroupName = "PAN/TILT/ROTATE")]
        public string NumberofPresets { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Optical_Zoom_Ratio", Order = ((int)MenuIndex.PanTiltRotate) + 7, GroupName = "PAN/TILT/ROTATE")]
        public string OpticalZoomRatio { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Digital_Zoom_Ratio", Order = ((int)MenuIndex.PanTiltRotate) + 8, GroupName = "PAN/TILT/ROTATE")]
        public string DigitalZoomRatio { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Zoom_movement_speed__Wide_to_Tele_", Order = ((int)MenuIndex.PanTiltRotate) + 9, GroupName = "PAN/TILT/ROTATE")]
        public string ZoommovementspeedWidetoTele { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Auto_Tracking", Order = ((int)MenuIndex.PanTiltRotate) + 10, GroupName = "PAN/TILT/ROTATE")]
        public string AutoTracking { get; set; }

        /// <summary>
        /// These three hidden properties all use offset 0, which is order 27. If any were made
        /// browsable, it would tie with PanRange for first place in its group.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Communication_Control", Order = ((int)MenuIndex.PanTiltRotate) + 0, GroupName = "PAN/TILT/ROTATE")]
        [Browsable(false)]
        public string CommunicationControl { get; set; }

        [Browsable(false)]
        [Display(ResourceType = typeof(Resources), Name = "_3rd_Party_Protocol_Support", Order = ((int)MenuIndex.PanTiltRotate) + 0, GroupName = "PAN/TILT/ROTATE")]
        public string thirdPartyProtocolSupport { get; set; }

        [Browsable(false)]
        [Display(ResourceType = typeof(Resources), Name = "OSD_Support", Order = ((int)MenuIndex.PanTiltRotate) + 0, GroupName = "PAN/TILT/ROTATE")]
        public string OSDSupport { get; set; }
        
        /// <summary>
        /// Visible OPERATIONAL properties span orders 38 to 53, using offsets 0 through 15.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Built_in_IR_LED", Order = ((int)MenuIndex.Operational) + 0, GroupName = "OPERATIONAL")]
        public string BuiltinIRLED { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Day_Night", Order = ((int)MenuIndex.Operational) + 1, GroupName = "OPERATIONAL")]
        public string DayNight { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "WDR", Order = ((int)MenuIndex.Operational) + 2, GroupName = "OPERATIONAL")]
        public string WDR { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Alarm_I_O", Order = ((int)MenuIndex.Operational) + 3, GroupName = "OPERATIONAL")]
        public string AlarmIO { get; set; }

        /// <summary>
        /// Shares the resource key Motion_Detection_Support with the hidden MotionDetectionSupport
        /// further down. Only this property appears in the grid.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Motion_Detection_Support", Order = ((int)MenuIndex.Operational) + 4, GroupName = "OPERATIONAL")]
        public string MotionDetection { get; set; }

        /// <summary>
        /// Shares the Privacy_Masking_Support resource key with the hidden PrivacyMaskingSupport
        /// below, and likewise only this property is shown.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Privacy_Masking_Support", Order = ((int)MenuIndex.Operational) + 5, GroupName = "OPERATIONAL")]
        public string PrivacyMasking { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Schedule", Order = ((int)MenuIndex.Operational) + 6, GroupName = "OPERATIONAL")]
        public string Schedule { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "RS_485_protocol", Order = ((int)MenuIndex.Operational) + 7, GroupName = "OPERATIONAL")]
        public string RS485protocol { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Coaxial_protocol", Order = ((int)MenuIndex.Operational) + 8, GroupName = "OPERATIONAL")]
        public string Coaxialprotocol { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Intelligent_Video", Order = ((int)MenuIndex.Operational) + 9, GroupName = "OPERATIONAL")]
        public string IntelligentVideo { get; set; }


        [Display(ResourceType = typeof(Resources), Name = "PIP", Order = ((int)MenuIndex.Operational) + 10, GroupName = "OPERATIONAL")]
        public string PIP { get; set; }


        [Display(ResourceType = typeof(Resources), Name = "VPS", Order = ((int)MenuIndex.Operational) + 11, GroupName = "OPERATIONAL")]
        public string VPS { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Image_Mode", Order = ((int)MenuIndex.Operational) + 12, GroupName = "OPERATIONAL")]
        public string ImageMode { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Digital_Zoom", Order = ((int)MenuIndex.Operational) + 13, GroupName = "OPERATIONAL")]
        public string DigitalZoom { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Temp_Display", Order = ((int)MenuIndex.Operational) + 14, GroupName = "OPERATIONAL")]
        public string TempDisplay { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "ISO___Fire_man", Order = ((int)MenuIndex.Operational) + 15, GroupName = "OPERATIONAL")]
        public string ISOFireman { get; set; }

        /// <summary>
        /// The hidden Operational entries all sit at order 38, the same as BuiltinIRLED. That order
        /// has no effect while they stay non-browsable.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Alarm_Input", Order = ((int)MenuIndex.Operational) + 0, GroupName = "OPERATIONAL")]
        [Browsable(false)]
        public string AlarmInput { get; set; }

        [Browsable(false)]
        [Display(ResourceType = typeof(Resources), Name = "Alarm_Output", Order = ((int)MenuIndex.Operational) + 0, GroupName = "OPERATIONAL")]
        public string AlarmOutput { get; set; }

        [Browsable(false)]
        [Display(ResourceType = typeof(Resources), Name = "RS_485_Support", Order = ((int)MenuIndex.Operational) + 0, GroupName = "OPERATIONAL")]
        public string RS485Support { get; set; }

        [Browsable(false)]
        [Display(ResourceType = typeof(Resources), Name = "Motion_Detection_Support", Order = ((int)MenuIndex.Operational) + 0, GroupName = "OPERATIONAL")]
        public string MotionDetectionSupport { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Privacy_Masking_Support", Order = ((int)MenuIndex.Operational) + 0, GroupName = "OPERATIONAL")]
        [Browsable(false)]
        public string PrivacyMaskingSupport { get; set; }


        /// <summary>
        /// ENVIRONMENTAL spans orders 54 to 58, filling the slots up to Electrical's base of 59.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Operating_Temperature", Order = ((int)MenuIndex.Environmental) + 0, GroupName = "ENVIRONMENTAL")]
        public string OperatingTemperature { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Operating_Humidity", Order = ((int)MenuIndex.Environmental) + 1, GroupName = "ENVIRONMENTAL")]
        public string OperatingHumidity { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Outdoor_Use", Order = ((int)MenuIndex.Environmental) + 2, GroupName = "ENVIRONMENTAL")]
        public string OutdoorUse { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "IP_Rating", Order = ((int)MenuIndex.Environmental) + 3, GroupName = "ENVIRONMENTAL")]
        public string IPRating { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Vandal_Housing", Order = ((int)MenuIndex.Environmental) + 4, GroupName = "ENVIRONMENTAL")]
        public string VandalHousing { get; set; }


        /// <summary>
        /// ELECTRICAL has one visible entry at order 59. The hidden PowerSupply is given the same
        /// order.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Input_Voltage___Current", Order = ((int)MenuIndex.Electrical) + 0, GroupName = "ELECTRICAL")]
        public string InputVoltageCurrent { get; set; }

        [Browsable(false)]
        [Display(ResourceType = typeof(Resources), Name = "Power_Supply", Order = ((int)MenuIndex.Electrical) + 0, GroupName = "ELECTRICAL")]
        public string PowerSupply { get; set; }


        /// <summary>
        /// MECHANICAL uses orders 60 and 61, the two slots before ACC at 62.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Color", Order = ((int)MenuIndex.Mechanical) + 0, GroupName = "MECHANICAL")]
        public string Color { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Material", Order = ((int)MenuIndex.Mechanical) + 1, GroupName = "MECHANICAL")]
        public string Material { get; set; }


        /// <summary>
        /// Order 62 is the highest visible order in this class, so accessories come last.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Accessories__Optional_", Order = (int)MenuIndex.ACC + 0, GroupName = "ACC")]
        public string Accessories { get; set; }

        /// <summary>
        /// Base sort order for each grid group. Each base equals the previous base plus the number
        /// of order slots that group uses: Model 1 plus 2 slots gives Video 3, Video 3 plus 14
        /// gives Lens 17, and Mechanical 60 plus 2 gives ACC 62. A new property placed at the end
        /// of a group needs every later base raised to match, or its order ties with the next
        /// group's first entry. Because the enum is private, these numbers affect only the
        /// attributes in this class.
        /// </summary>
        private enum MenuIndex
        {
            Model = 1,
            Video = 3,

            Lens = 17,
            PanTiltRotate = 27,
            Operational = 38,
            Environmental = 54,
            Electrical = 59,
            Mechanical = 60,
            ACC = 62,
            ETC = 63
        };
    }

    /// <summary>
    /// Specification record for a DVR. Most visible values are strings, but MaxInternalHDD, USBPort
    /// and ESataPort are ints. A hidden block of typed properties sits beside several strings with
    /// related names, such as StrUSBBackup and USBBackup or StrAudioSupport and AudioSupport.
    /// Nothing in this class copies values between a string and its typed partner, so each must be
    /// set separately.
    /// </summary>
    public class DvrInfo : BaseItemInfo
    {
        /// <summary>
        /// Performance orders run 2 to 5, directly after ModelName at 1.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Number_of_Video_Input", Order = (int)MenuIndex.Performance + 0, GroupName = "Performance")]
        public string StrMaxVideoChannelNum { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Video_Compression", Order = (int)MenuIndex.Performance + 1, GroupName = "Performance")]
        public string StrVideoCodecs { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Recording_Performance", Order = (int)MenuIndex.Performance + 2, GroupName = "Performance")]
        public string RecordingPerformance { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Max_Recording_Rate__4CIF", Order = (int)MenuIndex.Performance + 3, GroupName = "Performance")]
        public string MaxRecordingRate { get; set; }


        /// <summary>
        /// Storage / Backup uses base 6, and no property here takes offset 1.
        /// ExternalStorageSupport therefore sits at 9 and BackupFileFormat at 12.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Max_Number_of_Internal_HDD", Order = (int)MenuIndex.StorageBackup + 0, GroupName = "Storage / Backup")]
        public int MaxInternalHDD { get; set; }

        /// <summary>
        /// Hidden, so its order 8 has no effect on the grid while Browsable stays false.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Internal_RAID_Support", Order = (int)MenuIndex.StorageBackup + 2, GroupName = "Storage / Backup")]
        [Browsable(false)]
        public string InternalRaidSupport { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "External_Storage_Support", Order = (int)MenuIndex.StorageBackup + 3, GroupName = "Storage / Backup")]
        public string ExternalStorageSupport { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Built_in_DVD_Writer__for_easy_backup_", Order = (int)MenuIndex.StorageBackup + 4, GroupName = "Storage / Backup")]
        public string BuiltInDvdWriter { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "USB_Backup", Order = (int)MenuIndex.StorageBackup + 5, GroupName = "Storage / Backup")]
        public string StrUSBBackup { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Backup_File_Format", Order = (int)MenuIndex.StorageBackup + 6, GroupName = "Storage / Backup")]
        public string BackupFileFormat { get; set; }


        /// <summary>
        /// Interface orders run 13 to 19, ending just below Operational's base of 20.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Analog_Video_Output", Order = (int)MenuIndex.Interface + 0, GroupName = "Interface")]
        public string AnalogVideoOutput { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Spot_Monitor_Support", Order = (int)MenuIndex.Interface + 1, GroupName = "Interface")]
        public string SpotMonitorSupport { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Audio_Support", Order = (int)MenuIndex.Interface + 2, GroupName = "Interface")]
        public string StrAudioSupport { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Audio_Compression", Order = (int)MenuIndex.Interface + 3, GroupName = "Interface")]
        public string AudioCompression { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Alarm_I_O", Order = (int)MenuIndex.Interface + 4, GroupName = "Interface")]
        public string AlarmIO { get; set; }

        /// <summary>
        /// USBPort and ESataPort are ints, so an unassigned port count reads 0 rather than null.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "USB_port", Order = (int)MenuIndex.Interface + 5, GroupName = "Interface")]
        public int USBPort { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "eSATA_port", Order = (int)MenuIndex.Interface + 6, GroupName = "Interface")]
        public int ESataPort { get; set; }


        /// <summary>
        /// Visible Operational orders run from 20 for this property to 29 for MobileViewerSupport.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Max_Remote_Users", Order = (int)MenuIndex.Operational + 0, GroupName = "Operational")]
        public string MaxRemoteUsers { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Event_Notification_via_E_mail", Order = (int)MenuIndex.Operational + 1, GroupName = "Operational")]
        public string StrEventNotificationViaEmail { get; set; }

        /// <summary>
        /// Hidden typed flag that sits beside StrEventNotificationViaEmail. Setting one leaves the
        /// other unchanged.
        /// </summary>
        [Browsable(false)]
        public bool EventNotificationViaEmail { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Automatic_Self_Upgrade", Order = (int)MenuIndex.Operational + 2, GroupName = "Operational")]
        public string StrAutomaticSelfUpgrade { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "PTZ_Control", Order = (int)MenuIndex.Operational + 3, GroupName = "Operational")]
        public string PTZControl { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "_3rd_Party_Camera_Control", Order = (int)MenuIndex.Operational + 4, GroupName = "Operational")]
        public string ThirdPartyCameraControl { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "USB_Mouse_Control", Order = (int)MenuIndex.Operational + 5, GroupName = "Operational")]
        public string USBMouseControl { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Optional_ATM_POS_Integration", Order = (int)MenuIndex.Operational + 6, GroupName = "Operational")]
        public string OptionalATMIntegration { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Optional_CCTV_Keyboard_Support", Order = (int)MenuIndex.Operational + 7, GroupName = "Operational")]
        public string OptionalCCTVKeyboardSupport { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Software_Development_Kit__SDK__Support", Order = (int)MenuIndex.Operational + 8, GroupName = "Operational")]
        public string SDKSupport { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Mobile_Viewer_Support", Order = (int)MenuIndex.Operational + 9, GroupName = "Operational")]
        public string MobileViewerSupport { get; set; }


        /// <summary>
        /// Hidden typed data. VideoCodecs is null after construction. These entries give no
        /// ResourceType, so their Display names are literal text, not resource keys.
        /// </summary>
        [Display(GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public List<VideoCodec> VideoCodecs { get; set; }

        /// <summary>
        /// This hidden int shares order 2 with the visible StrMaxVideoChannelNum string and must be
        /// kept in step by whoever fills them.
        /// </summary>
        [Display(Name = "Number of Video Input", Order = (int)MenuIndex.Performance + 0, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public int MaxVideoChannelNum { get; set; }

        [Display(Name = "Recording Performance", Order = (int)MenuIndex.Performance + 2, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public int MaxRecordingBitRate { get; set; }

        [Display(Name = "Max. Pre-alarm Recording Duration", Order = (int)MenuIndex.Performance + 0, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public string MaxPreAlarmRecordingDuration { get; set; }

        /// <summary>
        /// Its order 13 equals Interface's first slot. That makes no difference while it remains
        /// hidden.
        /// </summary>
        [Display(Name = "USB Backup", Order = (int)MenuIndex.StorageBackup + 7, GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public bool USBBackup { get; set; }

        [Display(GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public bool AudioSupport { get; set; }

        [Display(GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public bool AutomaticSelfUpgrade { get; set; }

        [Display(GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public int MaxUserForSearch { get; set; }

        [Display(GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public int MaxUserForLiveUnicast { get; set; }

        [Display(GroupName = "BrowsableFalse")]
        [Browsable(false)]
        public int MaxUserForLiveMulticast { get; set; }


        /// <summary>
        /// Sets model, vendor and the DVR device type. Every other property keeps its default: null
        /// for strings and the list, 0 for ints and false for bools.
        /// </summary>
        public DvrInfo(string modelName, string vendor)
        {
            ModelName = modelName;
            Vendor = vendor;
            DeviceType = FilterCategory.DVR;
        }

        /// <summary>
        /// Same as the two-argument constructor except that Vendor stays null.
        /// </summary>
        public DvrInfo(string modelName)
        {
            ModelName = modelName;
            DeviceType = FilterCategory.DVR;
        }

        /// <summary>
        /// Separate from AnalogCameraInfo.Vendor and not reachable through a BaseItemInfo
        /// reference.
        /// </summary>
        [Browsable(false)]
        public string Vendor { get; set; }


        /// <summary>
        /// Base sort orders for the DVR grid groups. Performance 2 plus its 4 slots gives
        /// StorageBackup 6. StorageBackup 6 plus 7 slots (offsets 0 to 6) gives Interface 13.
        /// Interface 13 plus 7 slots gives Operational 20. A new visible property at the end of an
        /// earlier group needs the later bases moved up by the same amount.
        /// </summary>
        private enum MenuIndex
        {
            Model = 1,
            Performance = 2,

            StorageBackup = 6,
            Interface = 13,
            Operational = 20,
            ETC = 26
        };
    }
}
