/*
 * Loads camera models from an SQLite database into the inherited infoList, and collects their
 * option values into per-category filter dictionaries. The constructor runs LoadInfo once.
 * LoadInfo first reads Camera_Configuration into configList. Then, for each Camera row, it fills a
 * CameraInfo from that row's columns through ReadDBCamera and from its Camera_Select rows through
 * ReadDBCameraSelect. TranslateConfigValue swaps a fixed set of English values for localized
 * Resources strings before they are stored. Callers later pick one dictionary by its option
 * caption through GetFilterDictionary.
 */
using System;
using System.Linq;
using System.Text;
using NetworkDesignTool.Model;
using NetworkDesignTool.Common.Pattern;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;
using NetworkDesignTool.Lang;
using NetworkDesignTool.Common.DataType;

namespace NetworkDesignTool.DataAccess
{
    public class CameraInfoRepository : DeviceRepository
    {
        /// <summary>
        /// Receives each camera's fundamental values in LoadInfo; GetFilterDictionary returns it
        /// for the caption "Fundamental Options".
        /// </summary>
        public FilterDictionary FundamentalFilterDictionary { get; private set; }

        public FilterDictionary HardwareFilterDictionary { get; private set; }

        public FilterDictionary LensImagingFilterDictionary { get; private set; }

        public FilterDictionary SystemFilterDictionary { get; private set; }

        /// <summary>
        /// The four dictionaries must exist before LoadInfo runs, because LoadInfo adds items to
        /// them for every camera. A load failure escapes the constructor as the
        /// ApplicationException thrown by LoadInfo.
        /// </summary>
        public CameraInfoRepository(string infoDB)
        {
            FundamentalFilterDictionary = new FilterDictionary();
            HardwareFilterDictionary = new FilterDictionary();
            LensImagingFilterDictionary = new FilterDictionary();
            SystemFilterDictionary = new FilterDictionary();

            LoadInfo(infoDB);
        }

        /// <summary>
        /// Matching is exact and case-sensitive on the caption. Any other text, such as "System
        /// Options" or "hardware options", returns SystemFilterDictionary. A null filter throws
        /// NullReferenceException from the Equals call.
        /// </summary>
        public FilterDictionary GetFilterDictionary(string filter)
        {
            if (filter.Equals("Fundamental Options"))
            {
                return FundamentalFilterDictionary;
            }
            else if (filter.Equals("Hardware Options"))
            {
                return HardwareFilterDictionary;
            }
            else if (filter.Equals("Lens/Imaging Options"))
            {
                return LensImagingFilterDictionary;
            }
            else
            {
                return SystemFilterDictionary;
            }
        }

        /// <summary>
        /// Any exception ends loading and reaches the caller as an ApplicationException that names
        /// the database. Camera_Configuration must be read before Camera, because each camera's
        /// Camera_Select rows are resolved through configList.
        /// </summary>
        public override void LoadInfo(string infoDB)
        {
            try
            {
                // ADO.NET replaces |DataDirectory| with the application's data directory, so
                // infoDB is appended to it as a file name or relative path; for example,
                // "Camera.db" opens that file there.
                SQLiteConnection connection = new SQLiteConnection("Data Source=|DataDirectory|" + infoDB);
                connection.Open();

                // Two commands share one connection. select reads the two main tables in turn, and
                // selectSelect runs the per-model query while the Camera reader is still open.
                SQLiteCommand select = new SQLiteCommand(connection);
                SQLiteCommand selectSelect = new SQLiteCommand(connection);

                select.CommandText = "SELECT * FROM Camera_Configuration";
                SQLiteDataReader selectResult = select.ExecuteReader();
                while (selectResult.Read())
                {
                    // Each configuration row maps its index CConIdx to a type index and raw text,
                    // which ReadDBCameraSelect later applies according to the type.
                    int CConIdx = selectResult.GetInt32(selectResult.GetOrdinal("CConIdx"));
                    int CContypeIdx = selectResult.GetInt32(selectResult.GetOrdinal("CContypeIdx"));
                    string Configuration = selectResult.GetString(selectResult.GetOrdinal("Configuration"));

                    configList.Add(CConIdx, new DBRepository(CContypeIdx, Configuration));
                }
                // The reader is closed before select is reused for the Camera table.
                selectResult.Close();

                select.CommandText = "SELECT * FROM Camera";
                selectResult = select.ExecuteReader();
                while (selectResult.Read())
                {
                    // The model name serves both as the infoList key and as the @model value that
                    // finds this camera's Camera_Select rows.
                    string model_name = selectResult.GetString(selectResult.GetOrdinal("Model"));

                    CameraInfo cameraInfo = new CameraInfo(model_name);

                    ReadDBCamera(selectResult, cameraInfo);

                    // Clearing first leaves exactly one @model binding per pass, set to the
                    // current model; otherwise parameters would pile up with every camera.
                    selectSelect.CommandText = "SELECT * from Camera_Select where Model=@model";
                    selectSelect.Parameters.Clear();
                    selectSelect.Parameters.AddWithValue("@model", model_name);
                    SQLiteDataReader selectSelectResult = selectSelect.ExecuteReader();
                    while (selectSelectResult.Read())
                    {
                        int CConIdx = selectSelectResult.GetInt32(selectSelectResult.GetOrdinal("CConIdx"));
                        DBRepository config;
                        // A Camera_Select row whose CConIdx has no Camera_Configuration entry is
                        // skipped without error.
                        if (configList.TryGetValue(CConIdx, out config))
                        {
                            ReadDBCameraSelect(cameraInfo, config);
                        }
                    }

                    // An ArgumentException from Add, for example for a model name already added,
                    // is only written to the console. Loading continues, and this camera's values
                    // still go into the filter dictionaries below.
                    try
                    {
                        infoList.Add(model_name, cameraInfo);
                    }
                    catch (ArgumentException e)
                    {
                        Console.WriteLine(e);
                    }

                    #region All information of Views
                    // Every camera adds its translated values under these captions, so the items
                    // reflect the current language. Only MaxFramerateH264, FocusControl,
                    // FocalLengthMinMax and MinIllumination are null-checked; the rest go to
                    // AddItem as they are, even when no Camera_Select row set them.
                    FundamentalFilterDictionary.AddItem("Camera Type", cameraInfo.CameraType);
                    FundamentalFilterDictionary.AddItem("Max. Resolution", cameraInfo.MaxResolution);
                    if (cameraInfo.MaxFramerateH264 != null)
                    {
                        FundamentalFilterDictionary.AddItem("Max. Framerate (H.264)", cameraInfo.MaxFramerateH264);
                    }
                    FundamentalFilterDictionary.AddItem("Day/Night", cameraInfo.DayNight);
                    FundamentalFilterDictionary.AddItem("WDR", cameraInfo.WDR);
                    FundamentalFilterDictionary.AddItem("Outdoor Use", cameraInfo.OutdoorUse);
                    FundamentalFilterDictionary.AddItem("Vandal Housing", cameraInfo.VandalHousing);
                    FundamentalFilterDictionary.AddItem("Audio Support", cameraInfo.AudioSupport);

                    HardwareFilterDictionary.AddItem("Built-in IR LED", cameraInfo.BuiltInIRLED);
                    HardwareFilterDictionary.AddItem("Analog Video Output (For Installation)", cameraInfo.AnalogVideoOutput);
                    HardwareFilterDictionary.AddItem("RS-485 Support", cameraInfo.RS485Support);
                    HardwareFilterDictionary.AddItem("Local Storage(SD memory slot)", cameraInfo.LocalStorage);
                    HardwareFilterDictionary.AddItem("Alarm Input", cameraInfo.AlarmInput);
                    HardwareFilterDictionary.AddItem("Alarm Output", cameraInfo.AlarmOutput);
                    HardwareFilterDictionary.AddItem("Power Supply", cameraInfo.PowerSupply);

                    LensImagingFilterDictionary.AddItem("Imaging Sensor Type", cameraInfo.ImagingSensorType);
                    LensImagingFilterDictionary.AddItem("Imaging Sensor Size", cameraInfo.ImagingSensorSize);
                    LensImagingFilterDictionary.AddItem("Built-in Lens", cameraInfo.BuiltInLens);
                    LensImagingFilterDictionary.AddItem("Lens Type", cameraInfo.LensType);
                    LensImagingFilterDictionary.AddItem("Focus Type", cameraInfo.FocusType);
                    if (cameraInfo.FocusControl != null)
                    {
                        LensImagingFilterDictionary.AddItem("Focus Control", cameraInfo.FocusControl);
                    }
                    if (cameraInfo.FocalLengthMinMax != null)
                    {
                        LensImagingFilterDictionary.AddItem("Focal Length (Min.-Max.)", cameraInfo.FocalLengthMinMax);
                    }
                    LensImagingFilterDictionary.AddItem("Optical Zoom Ratio", cameraInfo.OpticalZoomRatio);
                    if (cameraInfo.MinIllumination != null)
                    {
                        LensImagingFilterDictionary.AddItem("Min. Illumination", cameraInfo.MinIllumination);
                    }
                    #endregion
                    // The per-model reader is closed before the next Camera row reuses
                    // selectSelect.
                    selectSelectResult.Close();
                }
                selectResult.Close();

                connection.Close();
            }
            catch (Exception e)
            {
                throw new ApplicationException("Cannot load " + infoDB, e);
            }
        }

        /// <summary>
        /// Copies the plain columns of the current Camera row into cameraInfo, each passed through
        /// TranslateConfigValue. Columns are found by their exact names, so a renamed or missing
        /// column makes GetOrdinal throw, and LoadInfo reports that as an ApplicationException. The
        /// reader must already be positioned on a row by Read.
        /// </summary>
        private void ReadDBCamera(SQLiteDataReader reader, CameraInfo cameraInfo)
        {
            cameraInfo.MegapixelSensor = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Megapixel Sensor")));
            cameraInfo.SensorSizeInMegapixel = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Sensor size in Megapixel")));
            cameraInfo.MaxFramerate = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. Framerate")));
            cameraInfo.MinIlluminationColor = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Min. Illumination (Color)")));
            cameraInfo.MinIlluminationBW = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Min. Illumination (B/W)")));
            cameraInfo.FocalLength = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Focal Length")));
            cameraInfo.MaxApertureRatio = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. Aperture Ratio")));
            cameraInfo.AngularFieldOfView = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Angular Field of View")));
            cameraInfo.MinObjectDistance = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Min. Object Distance")));
            cameraInfo.Mount_Type = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Mount_Type")));
            cameraInfo.PanRange = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Pan Range")));
            cameraInfo.PanSpeedPreset = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Pan Speed (Preset)")));
            cameraInfo.PanSpeedManual = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Pan Speed (Manual)")));
            cameraInfo.TiltRange = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Tilt Range")));
            cameraInfo.TiltSpeedPreset = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Tilt Speed (Preset)")));
            cameraInfo.TiltSpeedManual = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Tilt Speed (Manual)")));
            cameraInfo.NumberOfPresets = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Number of Presets")));
            cameraInfo.DigitalZoomRatio = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Digital Zoom Ratio")));
            cameraInfo.SmartViewerCompatible = TranslateConfigValue(reader.GetString(reader.GetOrdinal("SmartViewer4.0 Compatible")));
            cameraInfo.IPv6Support = TranslateConfigValue(reader.GetString(reader.GetOrdinal("IPv6 Support")));
            cameraInfo.MaxUserAccess = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. User Access")));
            cameraInfo.AudioCompression = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Audio Compression")));
            cameraInfo.BiDirectionalAudio = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Bi-directional Audio")));
            cameraInfo.FullDuplexAudio = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Full duplex audio")));
            cameraInfo.HTTPSSSLAuthentication = TranslateConfigValue(reader.GetString(reader.GetOrdinal("HTTPS(SSL) Authentication")));
            cameraInfo.DigestAuthentication = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Digest Authentication")));
            cameraInfo.IPAddressFiltering = TranslateConfigValue(reader.GetString(reader.GetOrdinal("IP Address Filtering")));
            cameraInfo.IEEE8021xAuthentication = TranslateConfigValue(reader.GetString(reader.GetOrdinal("IEEE 802.1x Authentication")));
            cameraInfo.UserAccessLog = TranslateConfigValue(reader.GetString(reader.GetOrdinal("User Access Log")));
            cameraInfo.OperatingTemperature = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Operating Temperature (°C)")));
            cameraInfo.OperatingHumidity = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Operating Humidity")));
            cameraInfo.IPRating = TranslateConfigValue(reader.GetString(reader.GetOrdinal("IP Rating")));
            cameraInfo.ZoomRatio = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Zoom Ratio")));
            cameraInfo.MaxStreamingCapability = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. Streaming Capability")));
            cameraInfo.InputVoltage = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Input Voltage")));
            cameraInfo.PowerOverEthernet = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Power over Ethernet")));
        }

        /// <summary>
        /// Applies one configuration value according to its type index, cast to CameraConfigType. A
        /// type value with no case is ignored. Most cases overwrite the property, so when several
        /// rows share a type, the last row read wins.
        /// </summary>
        private void ReadDBCameraSelect(CameraInfo cameraInfo, DBRepository config)
        {
            string configValue = TranslateConfigValue(config.Configuration);
            switch ((CameraConfigType)config.RContypeIdx)
            {
                case CameraConfigType.CameraType:
                    cameraInfo.CameraType = configValue; break;
                case CameraConfigType.MaxResolution:
                    cameraInfo.MaxResolution = configValue; break;
                case CameraConfigType.VideoCompression:
                    // VideoCompression accumulates instead of overwriting. Only the comma is
                    // conditional; the append runs on every row. For rows "H.264" then "MJPEG",
                    // the first turns null into "H.264" and the second gives "H.264, MJPEG".
                    if (cameraInfo.VideoCompression != null) cameraInfo.VideoCompression += ", "; cameraInfo.VideoCompression += configValue; break;
                case CameraConfigType.DayNight:
                    cameraInfo.DayNight = configValue; break;
                case CameraConfigType.WDR:
                    cameraInfo.WDR = configValue; break;
                case CameraConfigType.OutdoorUse:
                    cameraInfo.OutdoorUse = configValue; break;
                case CameraConfigType.VandalHousing:
                    cameraInfo.VandalHousing = configValue; break;
                case CameraConfigType.AudioSupport:
                    cameraInfo.AudioSupport = configValue; break;
                case CameraConfigType.BuiltInIRLED:
                    cameraInfo.BuiltInIRLED = configValue; break;
                case CameraConfigType.AnalogVideoOutput:
                    cameraInfo.AnalogVideoOutput = configValue; break;
                case CameraConfigType.RS485Support:
                    cameraInfo.RS485Support = configValue; break;
                case CameraConfigType.LocalStorage:
                    cameraInfo.LocalStorage = configValue; break;
                case CameraConfigType.AlarmInput:
                    cameraInfo.AlarmInput = configValue; break;
                case CameraConfigType.AlarmOutput:
                    cameraInfo.AlarmOutput = configValue; break;
                case CameraConfigType.PowerSupply:
                    cameraInfo.PowerSupply = configValue; break;
                case CameraConfigType.ImagingSensorType:
                    cameraInfo.ImagingSensorType = configValue; break;
                case CameraConfigType.ImagingSensorSize:
                    cameraInfo.ImagingSensorSize = configValue; break;
                case CameraConfigType.BuiltInLens:
                    cameraInfo.BuiltInLens = configValue; break;
                case CameraConfigType.LensType:
                    // LensType accumulates in the same way as VideoCompression, with one
                    // comma-separated entry per row.
                    if (cameraInfo.LensType != null) cameraInfo.LensType += ", "; cameraInfo.LensType += configValue; break;
                case CameraConfigType.FocusType:
                    cameraInfo.FocusType = configValue; break;
                case CameraConfigType.FocalLengthMinMax:
                    cameraInfo.FocalLengthMinMax = configValue; break;
                case CameraConfigType.OpticalZoomRatio:
                    cameraInfo.OpticalZoomRatio = configValue; break;
                case CameraConfigType.MinIllumination:
                    cameraInfo.MinIllumination = configValue; break;
                case CameraConfigType.ONVIFConformance:
                    cameraInfo.ONVIFConformance = configValue; break;
                case CameraConfigType.TamperingDetection:
                    cameraInfo.TamperingDetection = configValue; break;
                case CameraConfigType.FaceDetection:
                    cameraInfo.FaceDetection = configValue; break;
                case CameraConfigType.Defog:
                    cameraInfo.Defog = configValue; break;
                case CameraConfigType.MaxFramerateH264:
                    cameraInfo.MaxFramerateH264 = configValue; break;
                case CameraConfigType.FocusControl:
                    cameraInfo.FocusControl = configValue; break;
                case CameraConfigType.CropEncoding:
                    cameraInfo.CropEncoding = configValue; break;
                case CameraConfigType.VideoAnalytics:
                    cameraInfo.VideoAnalytics = configValue; break;
                case CameraConfigType.AudioDetection:
                    cameraInfo.AudioDetection = configValue; break;
            }
        }

        /// <summary>
        /// Compares exactly and case-sensitively against a fixed list of English values and returns
        /// the matching localized Resources string. For example, "Yes" becomes Resources.Yes, while
        /// "yes", any unlisted text, or null comes back unchanged. Both ReadDBCamera and
        /// ReadDBCameraSelect use it, so stored properties hold translated text.
        /// </summary>
        private string TranslateConfigValue(string configValue)
        {
            if (configValue == "Box")
            {
                return Resources.Box;
            }
            else if (configValue == "Bullet")
            {
                return Resources.Bullet;
            }
            else if (configValue == "Dome")
            {
                return Resources.Dome;
            }
            else if (configValue == "PTZ")
            {
                return Resources.PTZ;
            }
            else if (configValue == "Yes")
            {
                return Resources.Yes;
            }
            else if (configValue == "N/A")
            {
                return Resources.N_A;
            }
            else if (configValue == "No")
            {
                return Resources.No;
            }
            else if (configValue == "Indoor")
            {
                return Resources.Indoor;
            }
            else if (configValue == "IR Cut Filter")
            {
                return Resources.IR_Cut_Filter;
            }
            else if (configValue == "1.3 Megapixel / HD")
            {
                return Resources._13_Megapixel___HD;
            }
            else if (configValue == "30fps @ 2MP and below")
            {
                return Resources._30fps__2MP_and_below;
            }
            else if (configValue == "Bi-directional")
            {
                return Resources.Bi_directional;
            }
            else
            {
                return configValue;
            }
        }
    }
}
