/*
 * Loads hardware network video recorder specs from a SQLite database into NvrInfo objects and
 * builds the filter value lists offered for them. LoadInfo first reads every
 * Recorder_Configuration row into configList by RConIdx. Then, for each Recorder_HW_NVR row, it
 * fills an NvrInfo from that row's columns, applies the configurations that Recorder_Select lists
 * for the model, stores the result in infoList under the model name and records its filter values.
 * Text passes through TranslateConfigValue, which swaps a fixed set of database strings for
 * localized resource strings, so the flags and filter items below see localized text.
 */
using System;
using System.Data.SQLite;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;
using NetworkDesignTool.Model;
using System.Text.RegularExpressions;

namespace NetworkDesignTool.DataAccess
{
    public class NvrInfoRepository : DeviceRepository
    {
        /// <summary>
        /// LoadInfo adds one item per recorder under each filter label. GetFilterDictionary hands
        /// out one of these three dictionaries by group name.
        /// </summary>
        public FilterDictionary FundamentalFilterDictionary { get; private set; }
        public FilterDictionary StorageBackupFilterDictionary { get; private set; }
        public FilterDictionary InterfaceFilterDictionary { get; private set; }

        public NvrInfoRepository(string infoDB)
        {
            // The dictionaries must exist before LoadInfo runs, because it adds to them while
            // reading rows.
            FundamentalFilterDictionary = new FilterDictionary();
            StorageBackupFilterDictionary = new FilterDictionary();
            InterfaceFilterDictionary = new FilterDictionary();
            LoadInfo(infoDB);
        }

        public override void LoadInfo(string infoDB)
        {
            // Any exception ends loading and reaches the caller as an ApplicationException that
            // names the database.
            try
            {
                // The |DataDirectory| token makes infoDB a file name resolved against the
                // application's data directory rather than a full path.
                SQLiteConnection con = new SQLiteConnection(@"Data Source=|DataDirectory|" + infoDB);
                con.Open();

                SQLiteCommand cmd = new SQLiteCommand(con);
                // A separate command runs the per-model Recorder_Select query, so cmd and its
                // reader over Recorder_HW_NVR stay untouched while the hardware loop is still
                // reading.
                SQLiteCommand cmdSelect = new SQLiteCommand(con);
                cmd.CommandText = "SELECT * " + "FROM Recorder_Configuration";
                SQLiteDataReader rdr = cmd.ExecuteReader();

                // All configuration rows are loaded first because the Recorder_Select lookup
                // inside the hardware loop finds them by RConIdx.
                while (rdr.Read())
                {
                    int rConIdx = rdr.GetInt32(rdr.GetOrdinal("RConIdx"));
                    int rContypeIdx = rdr.GetInt32(rdr.GetOrdinal("RContypeIdx"));
                    string confValue = rdr.GetString(rdr.GetOrdinal("Configuration"));
                    configList.Add(rConIdx, new DBRepository(rContypeIdx, confValue));
                }
                rdr.Close();

                cmd.CommandText = "SELECT * " + "FROM Recorder_HW_NVR";
                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    string model = rdr.GetString(rdr.GetOrdinal("HW_NVR_Model"));
                    NvrInfo info = new NvrInfo(model);

                    ReadDBRecorderHWNVR(rdr, info);

                    cmdSelect.CommandText = "SELECT * from Recorder_Select where HW_NVR_Model=@model";
                    // Clearing the parameters each pass keeps exactly one @model value bound, the
                    // current model's, and the parameter carries model names containing quotes
                    // unchanged.
                    cmdSelect.Parameters.Clear();
                    cmdSelect.Parameters.AddWithValue("@model", model);
                    SQLiteDataReader rdrSelect = cmdSelect.ExecuteReader();
                    while (rdrSelect.Read())
                    {
                        int rConIdx = rdrSelect.GetInt32(rdrSelect.GetOrdinal("RConIdx"));
                        DBRepository config;
                        // Select rows whose RConIdx has no Recorder_Configuration row are skipped
                        // without error.
                        if (configList.TryGetValue(rConIdx, out config))
                        {
                            ReadDBRecorderSelect(info, config);
                        }
                    }
                    infoList.Add(model, info);
                    // Filter items are added only after every Select row has been applied, because
                    // StrMaxVideoChannelNum, RecordingPerformance and the three storage/backup
                    // values are set from those rows.
                    FundamentalFilterDictionary.AddItem("Number of Video Input", info.StrMaxVideoChannelNum);
                    FundamentalFilterDictionary.AddItem("Recording Performance", info.RecordingPerformance);

                    StorageBackupFilterDictionary.AddItem("Internal RAID Support", info.InternalRaidSupport);
                    StorageBackupFilterDictionary.AddItem("External Storage Support", info.ExternalStorageSupport);
                    StorageBackupFilterDictionary.AddItem("Built-in DVD Writer (for easy backup)", info.BuiltInDvdWriter);

                    rdrSelect.Close();
                }
                rdr.Close();
                con.Close();
            }
            catch (Exception e)
            {
                throw new ApplicationException("Cannot load " + infoDB, e);
            }
        }

        /// <summary>
        /// Sets one property of the recorder from a configuration row, chosen by its type index. If
        /// a type is listed twice for a model, the later row overwrites the earlier one, except for
        /// codecs, which accumulate. Types in the last group of cases, and any index that matches
        /// no case, change nothing.
        /// </summary>
        private void ReadDBRecorderSelect(NvrInfo nvrInfo, DBRepository config)
        {
            // Most cases store this translated text. The codec, input-count and
            // recording-performance cases read the raw Configuration instead.
            string configValue = TranslateConfigValue(config.Configuration);

            switch (config.RContypeIdx)
            {
                case (int)NvrConfigType.VideoCompression:
                    // Only these three exact strings map to VideoCodec values. Any other codec
                    // text still goes into StrVideoCodecs.
                    if (config.Configuration == "H.264") nvrInfo.VideoCodecs.Add(VideoCodec.H264);
                    else if (config.Configuration == "M-JPEG") nvrInfo.VideoCodecs.Add(VideoCodec.MJPEG);
                    else if (config.Configuration == "MPEG-4") nvrInfo.VideoCodecs.Add(VideoCodec.MPEG4);
                    // Builds a comma-separated list: a first "H.264" row gives "H.264" (appending
                    // to null yields the text itself), and a later "M-JPEG" row gives "H.264,
                    // M-JPEG".
                    if (nvrInfo.StrVideoCodecs != null) nvrInfo.StrVideoCodecs += ", ";
                    nvrInfo.StrVideoCodecs += config.Configuration;
                    break;
                case (int)NvrConfigType.VideoInputNum:
                    // The value must be plain integer text. Otherwise Convert.ToInt32 throws and
                    // the whole load fails through LoadInfo's catch.
                    nvrInfo.MaxVideoChannelNum = Convert.ToInt32(config.Configuration);
                    nvrInfo.StrMaxVideoChannelNum = config.Configuration;
                    break;
                case (int)NvrConfigType.RecordingPerformance:
                    // Takes the first run of digits, so "100Mbps" gives 100. Text with no digits
                    // gives an empty match value, Convert.ToInt32 throws and loading fails.
                    nvrInfo.MaxRecordingBitRate = Convert.ToInt32(Regex.Match(config.Configuration, @"\d+").Value);
                    nvrInfo.RecordingPerformance = config.Configuration;
                    break;
                case (int)NvrConfigType.MaxRecordingRate:
                    nvrInfo.MaxRecordingRate = configValue;
                    break;
                case (int)NvrConfigType.InternalRaidSupport:
                    nvrInfo.InternalRaidSupport = configValue;
                    break;
                case (int)NvrConfigType.ExternalStorageSupport:
                    nvrInfo.ExternalStorageSupport = configValue;
                    break;
                case (int)NvrConfigType.BuiltInDvdWriter:
                    nvrInfo.BuiltInDvdWriter = configValue;
                    break;
                case (int)NvrConfigType.AnalogVideoOutput:
                    nvrInfo.AnalogVideoOutput = configValue;
                    break;
                case (int)NvrConfigType.MobileViewerSupport:
                    nvrInfo.MobileViewerSupport = configValue;
                    break;
                case (int)NvrConfigType.USBMouseControl:
                    nvrInfo.USBMouseControl = configValue;
                    break;
                case (int)NvrConfigType.IrRemoteControl:
                    nvrInfo.IrRemoteControl = configValue;
                    break;

                case (int)NvrConfigType.RecorderType:
                    break;
                case (int)NvrConfigType.MaxPreAlarmRecordingDuration:
                    break;
                case (int)NvrConfigType.PtzControl:
                    break;
                case (int)NvrConfigType.OptionalATMIntegration:
                    break;
                case (int)NvrConfigType.OptionalCCTVKeyboardSupport:
                    break;
                case (int)NvrConfigType.ThirdPartyCameraControl:
                    break;
                case (int)NvrConfigType.SpotMonitorSupport:
                    break;
            }
        }

        /// <summary>
        /// Reads the fixed columns of the current hardware row by column name. A missing column, or
        /// a Max. Remote Users value that cannot be parsed, throws and ends LoadInfo through its
        /// catch.
        /// </summary>
        private void ReadDBRecorderHWNVR(SQLiteDataReader reader, NvrInfo nvrInfo)
        {
            int intConfigVal = 0;
            bool bret = false;
            nvrInfo.SupportedIPCamera = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Supported IP Cameras")));
            // Count columns fall back to 0 when the text is not an integer; for example, "N/A"
            // gives 0.
            bret = Int32.TryParse(reader.GetString(reader.GetOrdinal("Max. Number of Internal HDD")), out intConfigVal);
            nvrInfo.MaxInternalHDD = (bret == true) ? intConfigVal : 0; 
            nvrInfo.MaxStorageCapacity = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. Storage Capacity")));
            string tUSBBackup = TranslateConfigValue(reader.GetString(reader.GetOrdinal("USB Backup")));
            nvrInfo.StrUSBBackup = tUSBBackup;
            // The flag is set from the translated text. It is true when that text is Resources.Yes
            // or an untranslated "yes".
            nvrInfo.USBBackup = (tUSBBackup.Equals(Resources.Yes) || tUSBBackup.Equals("yes") == true) ? true : false;
            nvrInfo.BackupFileFormat = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Backup File Format")));
            string strAudioSupport = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Audio Support")));
            nvrInfo.StrAudioSupport = strAudioSupport;
            nvrInfo.AudioSupport = (strAudioSupport.Equals(Resources.Yes) || strAudioSupport.Equals("yes") == true) ? true : false;
            nvrInfo.AudioCompression = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Audio Compression")));

            nvrInfo.AlarmIO = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Alarm I/O")));

            bret = Int32.TryParse(reader.GetString(reader.GetOrdinal("USB port")), out intConfigVal);
            nvrInfo.USBPort = (bret == true) ? intConfigVal : 0;
            bret = Int32.TryParse(reader.GetString(reader.GetOrdinal("eSATA port")), out intConfigVal);
            nvrInfo.ESataPort = (bret == true) ? intConfigVal : 0;

            string strRemoteUser = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. Remote Users")));
            nvrInfo.MaxRemoteUsers = strRemoteUser;
            // Expects at least three digit runs, read in order as the search, live unicast and
            // live multicast limits. For example, "16 / 10 / 20" gives 16, 10 and 20, and any
            // later runs are ignored. With fewer than three runs, the numbers indexer throws and
            // loading fails.
            MatchCollection numbers = Regex.Matches(strRemoteUser, @"\d+");
            nvrInfo.MaxUserForSearch = Convert.ToInt32(numbers[0].Value);
            nvrInfo.MaxUserForLiveUnicast = Convert.ToInt32(numbers[1].Value);
            nvrInfo.MaxUserForLiveMulticast = Convert.ToInt32(numbers[2].Value);

            string tEventNotificationViaEmail = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Event Notification via E-mail")));
            nvrInfo.StrEventNotificationViaEmail = tEventNotificationViaEmail;
            nvrInfo.EventNotificationViaEmail = (tEventNotificationViaEmail.Equals(Resources.Yes) || tEventNotificationViaEmail.Equals("yes") == true) ? true : false;
            string tStrAutomaticSelfUpgrade = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Automatic Self Upgrade")));
            nvrInfo.StrAutomaticSelfUpgrade = tStrAutomaticSelfUpgrade;
            nvrInfo.AutomaticSelfUpgrade = (tStrAutomaticSelfUpgrade.Equals(Resources.Yes) || tStrAutomaticSelfUpgrade.Equals("yes") == true) ? true : false;
        }

        /// <summary>
        /// Compares exact group names. Any other string, including an unknown one, returns
        /// InterfaceFilterDictionary, and a null filter throws.
        /// </summary>
        public FilterDictionary GetFilterDictionary(string filter)
        {
            if (filter.Equals("Fundamental Options"))
                return FundamentalFilterDictionary;
            if (filter.Equals("Storage/Backup Options"))
                return StorageBackupFilterDictionary;
            return InterfaceFilterDictionary;
        }

        /// <summary>
        /// Maps a fixed set of exact, case-sensitive database strings to localized resource strings
        /// and returns any other value unchanged, so "yes" or "Yes " pass through as they are.
        /// </summary>
        private string TranslateConfigValue(string configValue)
        {
            if (configValue == "Yes")
                return Resources.Yes;
            if (configValue == "N/A")
                return Resources.N_A;
            if (configValue == "No")
                return Resources.No;
            if (configValue == "Not specified")
                return Resources.Not_specified;
            if (configValue == "BU(NVR player), EXE(include player)")
                return Resources.BU_NVR_player__EXE_include_player_;
            if (configValue == "Quavilor, RTSP compatible cameras")
                return Resources.Quavilor_RTSP_compatible_cameras;
            if (configValue == "Mouse included")
                return Resources.Mouse_included;
            if (configValue == "IR Remote Control support")
                return Resources.IR_Remote_Control_support;

            return configValue;
        }
    }
}
