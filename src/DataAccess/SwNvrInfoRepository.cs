/*
 * Loads software recorder specs from the Recorder_SW_NVR table of a SQLite database into SwNvrInfo
 * objects, one per row, stored in infoList under the model name. Each text column passes through
 * TranslateConfigValue, which swaps a fixed set of database strings for localized resource
 * strings. A few values are also parsed into numbers, and a failed parse ends the whole load. Each
 * model's channel count is added to the single filter dictionary, which GetFilterDictionary
 * returns for any filter name.
 */
using System;
using System.Data.SQLite;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;
using NetworkDesignTool.Model;
using System.Text.RegularExpressions;

namespace NetworkDesignTool.DataAccess
{
    public class SwNvrInfoRepository : DeviceRepository
    {
        public FilterDictionary FundamentalFilterDictionary { get; private set; }

        public SwNvrInfoRepository(string infoDB)
        {
            // The dictionary must exist before LoadInfo, which adds to it while reading rows.
            FundamentalFilterDictionary = new FilterDictionary();
            LoadInfo(infoDB);
        }

        public FilterDictionary GetFilterDictionary(string filter)
        {
            // The filter name is ignored, because this repository keeps only one dictionary.
            return FundamentalFilterDictionary;
        }

        public override void LoadInfo(string infoDB)
        {
            // Any exception ends loading and reaches the caller as an ApplicationException that
            // names the database.
            try
            {
                // The |DataDirectory| token makes infoDB a file name resolved against the
                // application's data directory.
                SQLiteConnection con = new SQLiteConnection(@"Data Source=|DataDirectory|" + infoDB);
                con.Open();

                SQLiteCommand cmd = new SQLiteCommand(con);
                SQLiteCommand cmdSelect = new SQLiteCommand(con);
                cmd.CommandText = "SELECT * " + "FROM Recorder_SW_NVR";
                // Any exception ends loading and reaches the caller as an ApplicationException
                // that names the database.
                SQLiteDataReader rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    string model = rdr.GetString(rdr.GetOrdinal("SW_NVR_Model"));
                    SwNvrInfo info = new SwNvrInfo(model);

                    // This must run before the filter item is added, because it sets
                    // MaxNumberOfChannels.
                    ReadDBRecorder(rdr, info);
                    infoList.Add(model, info);
                    FundamentalFilterDictionary.AddItem("Max. number of channels", info.MaxNumberOfChannels);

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
        /// Reads the row's columns by name into the recorder. A missing column or a failed numeric
        /// conversion throws, and the load fails through LoadInfo's catch.
        /// </summary>
        private void ReadDBRecorder(SQLiteDataReader reader, SwNvrInfo nvrInfo)
        {
            nvrInfo.SupportedDevice = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Supported device")));
            nvrInfo.MaxNumberOfChannels = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. number of channels")));
            // Parsed from the translated text, so the column must hold a plain integer. Text such
            // as "N/A" makes Convert.ToInt32 throw.
            nvrInfo.MaxVideoChannelNum = Convert.ToInt32(nvrInfo.MaxNumberOfChannels);
            nvrInfo.TotalThroughput = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Total throughput")));
            // Only the first digit run is used, so "200Mbps" gives 200. Text with no digits makes
            // numbers[0] throw.
            MatchCollection numbers = Regex.Matches(nvrInfo.TotalThroughput, @"\d+");
            nvrInfo.MaxRecordingBitRate = Convert.ToInt32(numbers[0].Value);

            nvrInfo.VideoStreaming = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Video Streaming")));
            nvrInfo.MaxNumberOfHdd = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. number of HDD")));
            nvrInfo.SupportedStorageDevice = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Supported storage device")));
            nvrInfo.ManualBackupDevice = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Manual backup device")));
            nvrInfo.ManualBackupFormat = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Manual backup format")));
            nvrInfo.ScheduleBackupDevice = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Schedule backup device")));
            nvrInfo.ScheduleBackupFormat = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Schedule backup format")));
            nvrInfo.SupportedFormat = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Supported format")));
           
            nvrInfo.BiDirectionalAudio = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Bi-directional audio")));

            nvrInfo.AutoPowerOnRecording = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Auto power-on recording")));

            nvrInfo.IpFilteringForRemoteUser = TranslateConfigValue(reader.GetString(reader.GetOrdinal("IP filtering for remote user")));
            nvrInfo.AutomaticSelfUpgrade = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Automatic self upgrade")));
            nvrInfo.EventEmailNotification = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Event e-mail notification")));
            nvrInfo.iPOLiSMobileViewerSupport = TranslateConfigValue(reader.GetString(reader.GetOrdinal("iPOLiS mobile viewer support")));
            nvrInfo.SoftwareDevelopmentKitSupport = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Software Development Kit (SDK) support")));
            nvrInfo.MaxNumberOfRemoteUser = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. number of remote user")));
            // As with the channel count, the column must hold a plain integer, or loading fails.
            nvrInfo.MaxRemoteUser = Convert.ToInt32(nvrInfo.MaxNumberOfRemoteUser);

            nvrInfo.CPU = TranslateConfigValue(reader.GetString(reader.GetOrdinal("CPU")));
            nvrInfo.VideoMemory = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Video memory")));
            nvrInfo.Os = TranslateConfigValue(reader.GetString(reader.GetOrdinal("OS")));
        }

        /// <summary>
        /// Same exact, case-sensitive lookup as the hardware repository but over its own set of
        /// strings. Any value not listed is returned unchanged.
        /// </summary>
        private string TranslateConfigValue(string configValue)
        {
            if (configValue == "Yes")
                return Resources.Yes;
            if (configValue == "N/A")
                return Resources.N_A;
            if (configValue == "No")
                return Resources.No;

            if (configValue == "256MB, 2HDDs(SATA II) above")
                return Resources._256MB_2HDDs_SATA_II__above;
            if (configValue == "Inter core i7")
                return Resources.Intel_core_i7;
            if (configValue == "DVD/CD, USB HDD, USB flash memory")
                return Resources.DVD_CD_USB_HDD_USB_flash_memory;
            if (configValue == "Quavilor's Network Camera, Encoder")
                return Resources.Quavilors_Network_Camera_Encoder;
                
            return configValue;
        }
    }
}
