/*
 * Loads analog camera models from a SQLite database into the base class's lookup tables and builds
 * four groups of filter choices from them. LoadInfo first reads every Camera_Configuration row
 * into configList by index. For each Analog_Camera row it then fills a new AnalogCameraInfo: spec
 * columns come from ReadDBCamera, and option values come from the model's Camera_Select rows
 * through ReadDBCameraSelect, which resolves each row against configList. Every text value passes
 * through TranslateConfigValue, so known English values are stored as localized resource strings.
 * Each finished camera goes into infoList by model name, and its option values go into the filter
 * dictionaries that GetFilterDictionary returns by tab name.
 */
using System;
using System.Data.SQLite;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;
using NetworkDesignTool.Model;

namespace NetworkDesignTool.DataAccess
{
    public class AnalogCameraInfoRepository : DeviceRepository
    {
       
        #region Properties

        /// <summary>
        /// Filter choices gathered while LoadInfo reads each camera, grouped by the tab name that
        /// GetFilterDictionary matches; each AddItem call passes a filter name and the camera's
        /// value for that filter.
        /// </summary>
        public FilterDictionary FundamentalFilterDictionary { get; private set; }
        public FilterDictionary HardwareFilterDictionary { get; private set; }
        public FilterDictionary LensImagingFilterDictionary { get; private set; }
        public FilterDictionary SystemFilterDictionary { get; private set; }
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// The base constructor has already created configList and infoList when this body runs, so
        /// LoadInfo can fill them; a failed load leaves the constructor as the ApplicationException
        /// thrown by LoadInfo, and no repository is created.
        /// </summary>
        public AnalogCameraInfoRepository(string infoDB)
        {
           
            // The four dictionaries are created before LoadInfo because LoadInfo adds to them.
            this.FundamentalFilterDictionary = new FilterDictionary();
            this.HardwareFilterDictionary = new FilterDictionary();
            this.LensImagingFilterDictionary = new FilterDictionary();
            this.SystemFilterDictionary = new FilterDictionary();
            this.LoadInfo(infoDB);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The name must match exactly and case-sensitively; any other string, including an unknown
        /// name, returns SystemFilterDictionary, and a null name throws NullReferenceException from
        /// the Equals call.
        /// </summary>
        public FilterDictionary GetFilterDictionary(string filter)
        {
            if (filter.Equals("Fundamental Options"))
            {
                return this.FundamentalFilterDictionary;
            }
            if (filter.Equals("Hardware Options"))
            {
                return this.HardwareFilterDictionary;
            }
            if (filter.Equals("Lens/Imaging Options"))
            {
                return this.LensImagingFilterDictionary;
            }
            return this.SystemFilterDictionary;
        }

        #endregion

        #region Override Base Methods

        public override void LoadInfo(string infoDB)
        {
            // Any exception ends loading and reaches the caller as an ApplicationException that
            // names the database.
            try
            {
                // |DataDirectory| is replaced by the application's data directory, so infoDB is a
                // file name relative to that folder rather than a full path.
                SQLiteConnection conn = new SQLiteConnection("Data Source=|DataDirectory|" + infoDB);
                conn.Open();

                // cmdConfig is reused for both table reads, while cmdSelect runs the per-model
                // query while the Analog_Camera reader is still open on the same connection.
                SQLiteCommand cmdConfig = new SQLiteCommand(conn);
                SQLiteCommand cmdSelect = new SQLiteCommand(conn);

                cmdConfig.CommandText = "SELECT * FROM Camera_Configuration";
                // All configuration rows are loaded before any camera because Camera_Select rows
                // are resolved against configList below; a repeated CConIdx makes Add throw, which
                // ends the whole load.
                SQLiteDataReader rdrConfig = cmdConfig.ExecuteReader();
                while (rdrConfig.Read())
                {
                    // CConIdx is the dictionary key, CContypeIdx is the option type that
                    // ReadDBCameraSelect later switches on, and Configuration is the option's text
                    // value.
                    int index = rdrConfig.GetInt32(rdrConfig.GetOrdinal("CConIdx"));
                    int typeIndex = rdrConfig.GetInt32(rdrConfig.GetOrdinal("CContypeIdx"));
                    String configuration = rdrConfig.GetString(rdrConfig.GetOrdinal("Configuration"));
                    this.configList.Add(index, new DBRepository(typeIndex, configuration));
                }
                // The reader must be closed before cmdConfig runs its next query.
                rdrConfig.Close();

                cmdConfig.CommandText = "SELECT * FROM Analog_Camera";
                rdrConfig = cmdConfig.ExecuteReader();
                while (rdrConfig.Read())
                {
                    // The Model column is both the infoList key and the value used to find this
                    // camera's Camera_Select rows.
                    string model = rdrConfig.GetString(rdrConfig.GetOrdinal("Model"));
                    AnalogCameraInfo cameraInfo = new AnalogCameraInfo(model);
                    // Spec columns are read from this row first; option values from Camera_Select
                    // are applied afterwards and overwrite any property set both ways, such as
                    // FocalLength.
                    this.ReadDBCamera(rdrConfig, cameraInfo);

                    cmdSelect.CommandText = "SELECT * from Camera_Select where Model=@model";
                    // Parameters are cleared so that each model's query carries one @model value
                    // instead of accumulating one for every earlier model.
                    cmdSelect.Parameters.Clear();
                    cmdSelect.Parameters.AddWithValue("@model", model);
                    SQLiteDataReader rdrSelect = cmdSelect.ExecuteReader();
                    while (rdrSelect.Read())
                    {
                        // Each matching row names a configuration index; for example, a row with
                        // CConIdx 7 takes its option type and text from configList[7].
                        Int32 RCConIdx = rdrSelect.GetInt32(rdrSelect.GetOrdinal("CConIdx"));
                        DBRepository dbrec;
                        this.configList.TryGetValue(RCConIdx, out dbrec);

                        // An index with no configuration row leaves dbrec null, and that row is
                        // skipped; when two rows of the same type apply, the later one overwrites
                        // the earlier.
                        if (dbrec != null)
                        {
                            ReadDBCameraSelect(cameraInfo, dbrec);
                        }
                    }
                    // The grid shows alarm input and output together, e.g. "1 / 1".
                    cameraInfo.AlarmIO = cameraInfo.AlarmInput + " / " + cameraInfo.AlarmOutput;

                    try
                    {
                        // If the model is already in infoList, Add throws ArgumentException, which
                        // is written to the console. The first camera stays stored, but this
                        // camera's values are still added to the filters below.
                        this.infoList.Add(model, cameraInfo);
                    }
                    catch (ArgumentException e)
                    {

                        Console.WriteLine(e);
                    }
                    // Properties guarded by a null check get a value only when a Camera_Select row
                    // of that type exists; the unguarded properties are passed whatever value they
                    // hold.
                    if (cameraInfo.CameraType != null)
                    {
                        this.FundamentalFilterDictionary.AddItem("Camera Type", cameraInfo.CameraType);
                    }
                    this.FundamentalFilterDictionary.AddItem("Day/Night", cameraInfo.DayNight);
                    this.FundamentalFilterDictionary.AddItem("WDR", cameraInfo.WDR);
                    this.FundamentalFilterDictionary.AddItem("Outdoor Use", cameraInfo.OutdoorUse);
                    this.FundamentalFilterDictionary.AddItem("Vandal Housing", cameraInfo.VandalHousing);

                    this.HardwareFilterDictionary.AddItem("Built-in IR LED", cameraInfo.BuiltinIRLED);
                    this.HardwareFilterDictionary.AddItem("RS-485 Support", cameraInfo.RS485Support);
                    if (cameraInfo.AlarmInput != null)
                    {
                        this.HardwareFilterDictionary.AddItem("Alarm Input", cameraInfo.AlarmInput);
                    }
                    this.HardwareFilterDictionary.AddItem("Alarm Output", cameraInfo.AlarmOutput);
                    this.HardwareFilterDictionary.AddItem("Power Supply", cameraInfo.PowerSupply);

                    this.LensImagingFilterDictionary.AddItem("Imaging Sensor Size", cameraInfo.ImagingSensorSize);
                    this.LensImagingFilterDictionary.AddItem("Built-in Lens", cameraInfo.BuiltinLens);
                    this.LensImagingFilterDictionary.AddItem("Focus Type", cameraInfo.FocusType);
                    this.LensImagingFilterDictionary.AddItem("Focal Length", cameraInfo.FocalLength);
                    this.LensImagingFilterDictionary.AddItem("Optical Zoom Ratio", cameraInfo.OpticalZoomRatio);
                    if (cameraInfo.MinIllumination != null)
                    {
                        this.LensImagingFilterDictionary.AddItem("Min. Illumination", cameraInfo.MinIllumination);
                    }

                    if (cameraInfo.CommunicationControl != null)
                    {
                        this.SystemFilterDictionary.AddItem("Communication Control", cameraInfo.CommunicationControl);
                    }
                    this.SystemFilterDictionary.AddItem("3rd Party Protocol Support", cameraInfo.thirdPartyProtocolSupport);
                    if (cameraInfo.AutoTracking != null)
                    {
                        this.SystemFilterDictionary.AddItem("Auto Tracking", cameraInfo.AutoTracking);
                    }
                    if (cameraInfo.OSDSupport != null)
                    {
                        this.SystemFilterDictionary.AddItem("OSD Support", cameraInfo.OSDSupport);
                    }
                    if (cameraInfo.MotionDetectionSupport != null)
                    {
                        this.SystemFilterDictionary.AddItem("Motion Detection Support", cameraInfo.MotionDetectionSupport);
                    }
                    if (cameraInfo.PrivacyMaskingSupport != null)
                    {
                        this.SystemFilterDictionary.AddItem("Privacy Masking Support", cameraInfo.PrivacyMaskingSupport);
                    }
                    // The select reader is closed at the end of each model's iteration, before the
                    // next model reuses cmdSelect.
                    rdrSelect.Close();
                }
                rdrConfig.Close();
                conn.Close();

            }
            catch (Exception e)
            {
                throw new ApplicationException("Cannot load " + infoDB, e);
            }
        }

        /// <summary>
        /// Copies the spec columns of the reader's current Analog_Camera row into info, translating
        /// each value. Columns are found by their exact header text, spelling included, so a
        /// renamed or missing column makes GetOrdinal throw, and LoadInfo fails.
        /// </summary>
        private void ReadDBCamera(SQLiteDataReader reader, AnalogCameraInfo info)
        {

            info.ImagingDevice = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Imaging Device")));
            info.ScanningSystem = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Scanning System")));
            info.HorizontalResolutionColor = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Horizontal Resolution (Color)")));
            info.MinIlluminationColor = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Min. Illumination (Color)")));
            info.MinIlluminationBW = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Min. Illumination (B/W)")));
            info.SNRatio = TranslateConfigValue(reader.GetString(reader.GetOrdinal("S/N Ratio")));
            info.VideoOutput = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Video Output")));
            info.ImageResolution = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Image Resolution")));
            info.Sensorpitch = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Sensor pitch")));
            info.Measuredwavelengthrange = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Measured wavelength range")));
            info.VideoratioSensor = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Video ratio (Sensor)")));
            info.ThermalsensitivityNETD = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Thermal sensitivity (NETD)")));
            info.FocalLength = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Focal Length")));
            info.ZoomRatio = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Zoom Ratio")));
            info.MaxApertureRatio = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. Aperture Ratio")));
            info.AngularFieldofView = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Angular Field of View")));
            info.MinObjectDistance = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Min. Object Distance")));
            info.Lenstype = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Lens Type")));
            info.MountType = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Mount Type")));
            info.IFOV = TranslateConfigValue(reader.GetString(reader.GetOrdinal("IFOV (Instaneous Filed of View)")));
            info.PanRange = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Pan Range")));
            info.PanSpeedPreset = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Pan Speed (Preset)")));
            info.PanSpeedManual = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Pan Speed (Manual)")));
            info.TiltRange = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Tilt range")));
            info.TiltSpeedPreset = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Tilt Speed (Preset)")));
            info.TiltSpeedManual = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Tilt Speed (Manual)")));
            info.NumberofPresets = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Number of Presets")));
            info.ZoommovementspeedWidetoTele = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Zoom movement speed (Wide to Tele)")));
            info.RS485protocol = TranslateConfigValue(reader.GetString(reader.GetOrdinal("RS-485 protocol")));
            info.Coaxialprotocol = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Coaxial protocol")));
            info.IntelligentVideo = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Intelligent Video")));
            info.PIP = TranslateConfigValue(reader.GetString(reader.GetOrdinal("PIP")));
            info.VPS = TranslateConfigValue(reader.GetString(reader.GetOrdinal("VPS")));
            info.ImageMode = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Image Mode")));
            info.DigitalZoomRatio = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Digital Zoom Ratio")));
            info.TempDisplay = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Temp Display")));
            info.ISOFireman = TranslateConfigValue(reader.GetString(reader.GetOrdinal("ISO / Fire man")));
            info.OperatingTemperature = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Operating Temperature")));
            info.OperatingHumidity = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Operating Humidity")));
            info.IPRating = TranslateConfigValue(reader.GetString(reader.GetOrdinal("IP Rating")));
            info.InputVoltageCurrent = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Input Voltage / Current")));
            info.Color = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Color")));
            info.Material = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Material")));
        }

        /// <summary>
        /// Applies one Camera_Select option to the camera. The configuration row's type index, cast
        /// to AnalogCameraConfigType, picks the property, and the row's translated text becomes its
        /// value. For example, a row of type DayNight with the text "Yes" sets DayNight to
        /// Resources.Yes.
        /// </summary>
        private void ReadDBCameraSelect(AnalogCameraInfo cameraInfo, DBRepository config)
        {
            // The text is translated once, before the type is examined, so every branch stores the
            // same localized string, including rows the default case ignores.
            string configValue = TranslateConfigValue(config.Configuration);
            switch ((AnalogCameraConfigType)config.RContypeIdx)
            {
                case AnalogCameraConfigType.CameraType:
                    {
                        cameraInfo.CameraType = configValue;
                        break;
                    }
                case AnalogCameraConfigType.DayNight:
                    {
                        cameraInfo.DayNight = configValue;
                        break;
                    }
                case AnalogCameraConfigType.WDR:
                    {
                        cameraInfo.WDR = configValue;
                        break;
                    }
                case AnalogCameraConfigType.OutdoorUse:
                    {
                        cameraInfo.OutdoorUse = configValue;
                        break;
                    }
                case AnalogCameraConfigType.VandalHousing:
                    {
                        cameraInfo.VandalHousing = configValue;
                        break;
                    }
                case AnalogCameraConfigType.BuiltInIRLED:
                    {
                        cameraInfo.BuiltinIRLED = configValue;
                        break;
                    }
                case AnalogCameraConfigType.RS485Support:
                    {
                        cameraInfo.RS485Support = configValue;
                        break;
                    }
                case AnalogCameraConfigType.AlarmInput:
                    {
                        cameraInfo.AlarmInput = configValue;
                        break;
                    }
                case AnalogCameraConfigType.AlarmOutput:
                    {
                        cameraInfo.AlarmOutput = configValue;
                        break;
                    }
                case AnalogCameraConfigType.PowerSupply:
                    {
                        cameraInfo.PowerSupply = configValue;
                        break;
                    }
                case AnalogCameraConfigType.ImagingSensorSize:
                    {
                        cameraInfo.ImagingSensorSize = configValue;
                        break;
                    }
                case AnalogCameraConfigType.BuiltInLens:
                    {
                        cameraInfo.BuiltinLens = configValue;
                        break;
                    }
                case AnalogCameraConfigType.FocusType:
                    {
                        cameraInfo.FocusType = configValue;
                        break;
                    }
                case AnalogCameraConfigType.FocalLength:
                    {
                        cameraInfo.FocalLength = configValue;
                        break;
                    }
                case AnalogCameraConfigType.OpticalZoomRatio:
                    {
                        cameraInfo.OpticalZoomRatio = configValue;
                        break;
                    }
                case AnalogCameraConfigType.MinIllumination:
                    {
                        cameraInfo.MinIllumination = configValue;
                        break;
                    }
                case AnalogCameraConfigType.CommunicationControl:
                    {
                        cameraInfo.CommunicationControl = configValue;
                        break;
                    }
                case AnalogCameraConfigType.thirdPartyProtocolSupport:
                    {
                        cameraInfo.thirdPartyProtocolSupport = configValue;
                        break;
                    }
                case AnalogCameraConfigType.AutoTracking:
                    {
                        cameraInfo.AutoTracking = configValue;
                        break;
                    }
                case AnalogCameraConfigType.OSDSupport:
                    {
                        cameraInfo.OSDSupport = configValue;
                        break;
                    }
                case AnalogCameraConfigType.MotionDetectionSupport:
                    {
                        // Motion detection and privacy masking each set two properties to the same
                        // value in one chained assignment.
                        cameraInfo.MotionDetectionSupport = cameraInfo.MotionDetection = configValue;
                        break;
                    }
                case AnalogCameraConfigType.PrivacyMaskingSupport:
                    {
                        cameraInfo.PrivacyMaskingSupport = cameraInfo.PrivacyMasking = configValue;
                        break;
                    }
                // Type indexes with no case here are ignored and leave the camera unchanged.
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps fixed English database values to localized resource strings by exact,
        /// case-sensitive comparison. Anything else, such as numbers with units, is returned
        /// unchanged, and null stays null. For example, "Yes" becomes Resources.Yes, while "yes" or
        /// "12 VDC" pass through as they are. Because this runs during loading, infoList and the
        /// filter dictionaries hold translated text.
        /// </summary>
        private string TranslateConfigValue(string configValue)
        {
            if (configValue == "Box")
            {
                return Resources.Box;
            }
            if (configValue == "Bullet")
            {
                return Resources.Bullet;
            }
            if (configValue == "Dome")
            {
                return Resources.Dome;
            }
            if (configValue == "PTZ")
            {
                return Resources.PTZ;
            }
            if (configValue == "Yes")
            {
                return Resources.Yes;
            }
            if (configValue == "N/A")
            {
                return Resources.N_A;
            }
            if (configValue == "No")
            {
                return Resources.No;
            }
            if (configValue == "Indoor")
            {
                return Resources.Indoor;
            }
            if (configValue == "IR Cut Filter")
            {
                return Resources.IR_Cut_Filter;
            }
            if (configValue == "1.3 Megapixel / HD")
            {
                return Resources._13_Megapixel___HD;
            }
            if (configValue == "30fps @ 2MP and below")
            {
                return Resources._30fps__2MP_and_below;
            }
            if (configValue == "Bi-directional")
            {
                return Resources.Bi_directional;
            }
            if (configValue == "Varifocal Lens")
            {
                return Resources.Varifocal_Lens;
            }
            if (configValue == "Fixed Lens")
            {
                return Resources.Fixed_Lens;
            }
            if (configValue == "3rd party RS-485 protocol")
            {
                return Resources._3rd_party_RS_485_protocol;
            }
            if (configValue == "3rd party coaxial protocol support")
            {
                return Resources._3rd_party_coaxial_protocol_support;
            }
            if (configValue == "Coaxial control")
            {
                return Resources.Coaxial_control;
            }
            if (configValue == "RS-485 control")
            {
                return Resources.RS_485_control;
            }
            // Unmatched values fall through untouched, so a value that should be localized needs
            // its own branch above this return.
            return configValue;
        }

        #endregion
    }
}
