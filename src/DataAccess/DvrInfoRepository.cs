/*
 * Loads DVR model descriptions from an SQLite database into the inherited infoList, keyed by model
 * name, and groups their option values into three filter dictionaries. The constructor creates
 * those dictionaries and runs LoadInfo at once. LoadInfo first caches every Recorder_Configuration
 * row in configList, then for each Recorder_DVR row builds a DvrInfo from that row's own columns
 * (ReadDBRecorder) and from the configuration rows linked to the model through Recorder_Select
 * (ReadDBRecorderSelect). Both readers pass database text through TranslateConfigValue, which
 * replaces known English values with localized resource strings. Once a model is complete, its
 * values are added to the filter dictionaries, which GetFilterDictionary returns by group name.
 */
using System;
using System.Windows;
using System.Text.RegularExpressions;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;
using NetworkDesignTool.Model;
using System.IO;
using System.Data.SQLite;

namespace NetworkDesignTool.DataAccess
{
    public class DvrInfoRepository : DeviceRepository
    {
        /// <summary>
        /// Each of the three filter groups gets one AddItem call per loaded model for each of its
        /// filter names, made at the end of that model's load in LoadInfo.
        /// </summary>
        public FilterDictionary FundamentalFilterDictionary { get; private set; }
        public FilterDictionary StorageBackupFilterDictionary { get; private set; }
        public FilterDictionary InterfaceFilterDictionary { get; private set; }

        public DvrInfoRepository(string infoDB)
        {
            // The dictionaries must exist before LoadInfo runs, because LoadInfo adds every
            // model's values to them as it goes.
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
                // The SQLite provider expands |DataDirectory| to the application's data directory,
                // so infoDB is a file name or path relative to it.
                SQLiteConnection connection = new SQLiteConnection("Data Source=|DataDirectory|" + infoDB);

                connection.Open();
                // Two commands on one connection let each Recorder_Select query run while the
                // Recorder_DVR reader on sConfigCommand is still open.
                SQLiteCommand sConfigCommand = new SQLiteCommand(connection);
                SQLiteCommand sSelectCommand = new SQLiteCommand(connection);

                // All configuration rows are loaded before any model, because Recorder_Select rows
                // carry only an RConIdx and are resolved through configList.
                sConfigCommand.CommandText = "SELECT * FROM Recorder_Configuration";
                var reader = sConfigCommand.ExecuteReader();
                while (reader.Read())
                {
                    int rconIdx = reader.GetInt32(reader.GetOrdinal("RConIdx"));
                    int rcontypeIdx = reader.GetInt32(reader.GetOrdinal("RContypeIdx"));
                    string configValue = reader.GetString(reader.GetOrdinal("Configuration"));
                    configList.Add(rconIdx, new DBRepository(rcontypeIdx, configValue));
                }
                reader.Close();

                sConfigCommand.CommandText = "SELECT * FROM Recorder_DVR";
                reader = sConfigCommand.ExecuteReader();
                while (reader.Read())
                {
                    string model = reader.GetString(reader.GetOrdinal("DVR_Model"));
                    DvrInfo itemInfo = new DvrInfo(model);

                    ReadDBRecorder(reader, itemInfo);

                    // The same command is reused for every model, so the old parameters are
                    // cleared first; otherwise a second @model would be added on the next row.
                    sSelectCommand.CommandText = "SELECT * from Recorder_Select where DVR_Model=@model";
                    sSelectCommand.Parameters.Clear();
                    sSelectCommand.Parameters.AddWithValue("@model", model);
                    SQLiteDataReader sreader = sSelectCommand.ExecuteReader();

                    while (sreader.Read())
                    {
                        int rconIdx = sreader.GetInt32(sreader.GetOrdinal("RConIdx"));

                        DBRepository detailConfig;
                        // Select rows whose RConIdx has no configuration row are skipped without
                        // error.
                        if (configList.TryGetValue(rconIdx, out detailConfig))
                        {
                            ReadDBRecorderSelect(itemInfo, detailConfig);
                        }
                    }

                    infoList.Add(model, itemInfo);

                    // filters
                    FundamentalFilterDictionary.AddItem("Number of Video Input", itemInfo.StrMaxVideoChannelNum);
                    FundamentalFilterDictionary.AddItem("Recording Performance", itemInfo.RecordingPerformance);
                    FundamentalFilterDictionary.AddItem("Max. Recording Rate @ 4CIF", itemInfo.MaxRecordingRate);
                    StorageBackupFilterDictionary.AddItem("External Storage Support", itemInfo.ExternalStorageSupport);
                    StorageBackupFilterDictionary.AddItem("Built-in DVD Writer (for easy backup)", itemInfo.BuiltInDvdWriter);
                    // A null duration is not offered as a filter value.
                    if (itemInfo.MaxPreAlarmRecordingDuration != null)
                    {
                        StorageBackupFilterDictionary.AddItem("Max. Pre-alarm Recording Duration", itemInfo.MaxPreAlarmRecordingDuration);
                    }
                    InterfaceFilterDictionary.AddItem("PTZ Control", itemInfo.PTZControl);
                    InterfaceFilterDictionary.AddItem("Optional ATM/POS Integration", itemInfo.OptionalATMIntegration);
                    InterfaceFilterDictionary.AddItem("Optional CCTV Keyboard Support", itemInfo.OptionalCCTVKeyboardSupport);
                    InterfaceFilterDictionary.AddItem("3rd-party Camera Control", itemInfo.ThirdPartyCameraControl);
                    InterfaceFilterDictionary.AddItem("Analog Video Output", itemInfo.AnalogVideoOutput);
                    InterfaceFilterDictionary.AddItem("Spot Monitor Support", itemInfo.SpotMonitorSupport);
                    InterfaceFilterDictionary.AddItem("Mobile Viewer Support", itemInfo.MobileViewerSupport);
                    InterfaceFilterDictionary.AddItem("Software Development Kit (SDK) Support", itemInfo.SDKSupport);

                    // The select reader is closed before the next model so that sSelectCommand can
                    // execute again.
                    sreader.Close();
                }
                reader.Close();
                connection.Close();

            }
            catch (Exception e)
            {
                throw new ApplicationException("Cannot load " + infoDB, e);
            }
        }

        /// <summary>
        /// Maps one configuration row to a DvrInfo property chosen by its type index. When a model
        /// links several rows of the same type, the later row overwrites the earlier one, except
        /// for codecs.
        /// </summary>
        private void ReadDBRecorderSelect(DvrInfo info, DBRepository config)
        {
            // The value is translated up front, but the first three cases use the raw
            // Configuration text instead.
            var value = TranslateConfigValue(config.Configuration);

            // A type index with no matching case falls to default and is ignored.
            switch ((DvrConfigType)config.RContypeIdx)
            {
                case DvrConfigType.VideoCompression:
                    // Codec text is kept untranslated and appended in row order, separated by ", ".
                    if (info.StrVideoCodecs != null) info.StrVideoCodecs += ", ";
                    info.StrVideoCodecs += config.Configuration;
                    break;
                case DvrConfigType.VideoInputNum:
                    info.StrMaxVideoChannelNum = config.Configuration;
                    break;
                case DvrConfigType.RecordingPerformance:
                    info.RecordingPerformance = config.Configuration;
                    break;
                case DvrConfigType.MaxRecordingRate:
                    info.MaxRecordingRate = value;
                    break;
                case DvrConfigType.InternalRaidSupport:
                    info.InternalRaidSupport = value;
                    break;
                case DvrConfigType.ExternalStorageSupport:
                    info.ExternalStorageSupport = value;
                    break;
                case DvrConfigType.BuiltInDvdWriter:
                    info.BuiltInDvdWriter = value;
                    break;
                case DvrConfigType.AnalogVideoOutput:
                    info.AnalogVideoOutput = value;
                    break;
                case DvrConfigType.SpotMonitorSupport:
                    info.SpotMonitorSupport = value;
                    break;
                case DvrConfigType.MobileViewerSupport:
                    info.MobileViewerSupport = value;
                    break;
                case DvrConfigType.USBMouseControl:
                    info.USBMouseControl = value;
                    break;
                case DvrConfigType.PtzControl:
                    info.PTZControl = value;
                    break;
                case DvrConfigType.ThirdPartyCameraControl:
                    info.ThirdPartyCameraControl = value;
                    break;
                case DvrConfigType.OptionalATMIntegration:
                    info.OptionalATMIntegration = value;
                    break;
                case DvrConfigType.OptionalCCTVKeyboardSupport:
                    info.OptionalCCTVKeyboardSupport = value;
                    break;
                case DvrConfigType.SDKSupport:
                    info.SDKSupport = value;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Fills the DvrInfo fields that are columns of the Recorder_DVR row itself. Count columns
        /// use int.TryParse and fall back to 0, so "2" gives 2 while "N/A" or an empty cell gives
        /// 0. Text columns go through TranslateConfigValue.
        /// </summary>
        private void ReadDBRecorder(SQLiteDataReader reader, DvrInfo info)
        {
            int iTmp = 0;
            bool isSuccess = false;

            // Max # of Internal HDD(RAID)
            isSuccess = int.TryParse(reader.GetString(reader.GetOrdinal("Max. Number of Internal HDD")), out iTmp);
            info.MaxInternalHDD = (isSuccess) ?  iTmp : 0;

            //USB Backup
            var strTmp = TranslateConfigValue(reader.GetString(reader.GetOrdinal("USB Backup")));
            // The Str property keeps the translated text for display, and the bool beside it is
            // derived from the same text.
            info.StrUSBBackup = strTmp; ;
            // The flag compares the translated text, so it is true when that text is Resources.Yes
            // or an untranslated "yes".
            info.USBBackup = (strTmp.Equals(Resources.Yes) || strTmp.Equals("yes")) ? true : false;

            // Backup File Format
            info.BackupFileFormat = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Backup File Format")));

            // Audio Support
            strTmp = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Audio Support")));
            info.StrAudioSupport = strTmp;
            // Same Yes test as USB Backup.
            info.AudioSupport = (strTmp.Equals(Resources.Yes) || strTmp.Equals("yes")) ? true : false;

            // Audio Compression
            info.AudioCompression = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Audio Compression")));

            // Alarm I/O
            info.AlarmIO = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Alarm I/O")));

            // USB port
            isSuccess = int.TryParse(reader.GetString(reader.GetOrdinal("USB port")), out iTmp);
            info.USBPort = (isSuccess) ? iTmp : 0;

            // eSATA port
            isSuccess = int.TryParse(reader.GetString(reader.GetOrdinal("eSATA port")), out iTmp);
            info.ESataPort = (isSuccess) ? iTmp : 0;

            // Max remote users
            var temp = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. Remote Users")));
            // MaxRemoteUsers keeps the whole translated text; the numbers pulled out below are
            // only for searching.
            info.MaxRemoteUsers = temp;

            // 최대값이 숫자로 표시된 정보를 추출한다.
            MatchCollection collection = Regex.Matches(temp, @"\d+");
            if (collection.Count > 0) info.MaxUserForSearch = Convert.ToInt32(collection[0].Value);
            if (collection.Count > 1) info.MaxUserForLiveUnicast = Convert.ToInt32(collection[1].Value);
            if (collection.Count > 2) info.MaxUserForLiveMulticast = Convert.ToInt32(collection[2].Value);

            // Event Notification via E-mail
            strTmp = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Event Notification via E-mail")));
            info.StrEventNotificationViaEmail = strTmp;
            info.EventNotificationViaEmail = (strTmp.Equals(Resources.Yes) || strTmp.Equals("yes")) ? true : false;

            // Automatic Self Upgrade
            strTmp = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Automatic Self Upgrade")));
            info.StrAutomaticSelfUpgrade = strTmp;
            info.AutomaticSelfUpgrade = (strTmp.Equals(Resources.Yes) || strTmp.Equals("yes")) ? true : false;
        }

        /// <summary>
        /// Names are compared exactly and case-sensitively. Any name other than the first two,
        /// including a misspelled one, returns the interface dictionary, and a null name throws.
        /// </summary>
        public FilterDictionary GetFilterDictionary(string filter)
        {
            if (filter.Equals("Fundamental Options")) return FundamentalFilterDictionary;
            if (filter.Equals("Storage/Backup Options")) return StorageBackupFilterDictionary;
            return InterfaceFilterDictionary;
        }

        /// <summary>
        /// Swaps known English database values for localized resource strings by exact,
        /// case-sensitive match and returns any other value unchanged. Because a lower-case "yes"
        /// is not matched here, the Yes tests in ReadDBRecorder also check for the literal "yes".
        /// </summary>
        private string TranslateConfigValue(string configValue)
        {
            if (configValue == "Yes") return Resources.Yes;
            if (configValue == "N/A") return Resources.N_A;
            if (configValue == "No") return Resources.No;
            if (configValue == "Not specified") return Resources.Not_specified;
            if (configValue == "BU(NVR player), EXE(include player)") return Resources.BU_NVR_player__EXE_include_player_;
            if (configValue == "Quavilor, RTSP compatible cameras") return Resources.Quavilor_RTSP_compatible_cameras;
            if (configValue == "Mouse included") return Resources.Mouse_included;
            if (configValue == "IR Remote Control support") return Resources.IR_Remote_Control_support;
            if (configValue == "Via VSI-PRO") return Resources.Via_VSI_PRO;
            if (configValue == "No ATM/POS support") return Resources.No_ATM_POS_support;
            if (configValue == "Quavilor CCTV Keyboard") return Resources.Quavilor_CCTV_Keyboard;
            if (configValue == "No Keyboard Support") return Resources.No_Keyboard_Support;
            if (configValue == "3rd party RS-485 protocol") return Resources._3rd_party_RS_485_protocol;
            if (configValue == "3rd party coaxial protocol support") return Resources._3rd_party_coaxial_protocol_support;
            if (configValue == "Composite") return Resources.Composite;
            if (configValue == "Multi Screen") return Resources.Multi_Screen;
            if (configValue == "Single Screen") return Resources.Single_Screen;
            if (configValue == "No spot Monitor") return Resources.No_spot_Monitor;
            if (configValue == "iPhone Support") return Resources.iPhone_Support;
            if (configValue == "No mobile viewer support") return Resources.No_mobile_viewer_support;
            if (configValue == "Coax control") return Resources.Coaxial_control;
            if (configValue == "RS-485") return Resources.RS_485_control;
            return configValue;
        }
    }
}
