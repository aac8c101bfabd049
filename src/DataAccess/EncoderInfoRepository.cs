/*
 * Loads encoder models from a SQLite file into the inherited infoList and builds two filter
 * dictionaries from their selectable options. LoadInfo first reads the whole Encoder_Configuration
 * table into configList, keyed by configuration index. It then reads each Encoder row, filling
 * fixed properties with ReadDeviceDB. Each model's Encoder_Select rows point at configList
 * entries, which ReadSelectDB turns into typed option properties. The option values of each model
 * are then added to FundamentalFilterDictionary or SystemFilterDictionary, and GetFilterDictionary
 * picks one of these by name. Any failure during loading is rethrown as an ApplicationException
 * that names the database.
 */
using System;
using System.Linq;
using System.Text;

using System.Data.SQLite;

using NetworkDesignTool.Model;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;

namespace NetworkDesignTool.DataAccess
{
    public class EncoderInfoRepository : DeviceRepository
    {
        /// <summary>
        /// Collects the distinct encoder type, channel count and audio support values across all
        /// loaded models, each under a fixed English key.
        /// </summary>
        public FilterDictionary FundamentalFilterDictionary { get; private set; }
        /// <summary>
        /// Collects the distinct RS-485, storage, alarm and PoE values, each under a fixed English
        /// key.
        /// </summary>
        public FilterDictionary SystemFilterDictionary { get; private set; }

        public EncoderInfoRepository(string infoDB)
        {
            // Both dictionaries must exist before LoadInfo runs, because LoadInfo adds to them for
            // every model.
            FundamentalFilterDictionary = new FilterDictionary();
            SystemFilterDictionary = new FilterDictionary();
            LoadInfo(infoDB);
        }

        /// <summary>
        /// The configuration pass must finish before the Encoder pass, because Encoder_Select rows
        /// are resolved only against entries already in configList.
        /// </summary>
        public override void LoadInfo(string infoDB)
        {
            try
            {
                SQLiteConnection dbConnection = new SQLiteConnection("Data Source=|DataDirectory|" + infoDB);
                dbConnection.Open();

                SQLiteCommand readCommand = new SQLiteCommand(dbConnection);
                SQLiteCommand readCommand2 = new SQLiteCommand(dbConnection);
                readCommand.CommandText = "SELECT * FROM Encoder_Configuration";
                SQLiteDataReader reader = readCommand.ExecuteReader();
                while (reader.Read())
                {
                    int eConIdx = reader.GetInt32(reader.GetOrdinal("EConIdx"));
                    int contypeIdx = reader.GetInt32(reader.GetOrdinal("EContypeIdx")); ;
                    string configuration = reader.GetString(reader.GetOrdinal("Configuration"));
                    
                    // Each entry is keyed by EConIdx and keeps its type index and raw,
                    // untranslated configuration text. Translation happens later in ReadSelectDB.
                    configList.Add(eConIdx, new DBRepository(contypeIdx, configuration));
                }
                reader.Close();


                readCommand.CommandText = "SELECT * FROM Encoder";
                reader = readCommand.ExecuteReader();
                while (reader.Read())
                {
                    string modelName = reader.GetString(reader.GetOrdinal("Model"));
                    EncoderInfo eInfo = new EncoderInfo(modelName);

                    ReadDeviceDB(reader, eInfo);

                    readCommand2.Parameters.Clear();
                    readCommand2.Parameters.AddWithValue("@model", modelName);
                    // A model can have any number of Encoder_Select rows. Each row names one
                    // configuration index, and each matched index sets one option property.
                    readCommand2.CommandText = "SELECT * from Encoder_Select where Model=@model";
                    SQLiteDataReader reader2 = readCommand2.ExecuteReader();
                    while (reader2.Read())
                    {
                        int eConIdx = reader2.GetInt32(reader2.GetOrdinal("EConIdx"));
                        DBRepository config;
                        // Indices that are not in configList are skipped without error.
                        if (configList.TryGetValue(eConIdx, out config))
                        {
                            ReadSelectDB(eInfo, config);
                        }
                    }

                    try
                    {
                        // An ArgumentException from Add is written to the console and the load
                        // continues. The model's option values below are still added to the
                        // filters.
                        infoList.Add(modelName, eInfo);
                    }
                    catch (System.ArgumentException e)
                    {
                        System.Console.WriteLine(e);
                    }

                    // Null options are left out, so the filters hold only the values of options
                    // that were set. The values are already translated, because ReadSelectDB
                    // translates before assigning.
                    if (eInfo.EncoderType != null)
                    {
                        FundamentalFilterDictionary.AddItem("Encoder Type", eInfo.EncoderType);
                    }
                    if (eInfo.NumberOfChannels != null)
                    {
                        FundamentalFilterDictionary.AddItem("Number of Channels", eInfo.NumberOfChannels);
                    }
                    if (eInfo.AudioSupport != null)
                    {
                        FundamentalFilterDictionary.AddItem("Audio Support", eInfo.AudioSupport);
                    }
                    if (eInfo.RS485Support != null)
                    {
                        SystemFilterDictionary.AddItem("RS-485 Support", eInfo.RS485Support);
                    }
                    if (eInfo.LocalStorage != null)
                    {
                        SystemFilterDictionary.AddItem("Local Storage(SD memory slot)", eInfo.LocalStorage);
                    }
                    if (eInfo.AlarmInput != null)
                    {
                        SystemFilterDictionary.AddItem("Alarm Input", eInfo.AlarmInput);
                    }
                    if (eInfo.AlarmOutput != null)
                    {
                        SystemFilterDictionary.AddItem("Alarm Output", eInfo.AlarmOutput);
                    }
                    if (eInfo.PowerOverEthernet != null)
                    {
                        SystemFilterDictionary.AddItem("Power over Ethernet", eInfo.PowerOverEthernet);
                    }

                    // The select reader stays open through the filter updates and is closed before
                    // the next model reuses readCommand2.
                    reader2.Close();
                }
                reader.Close();
                dbConnection.Close();
            }
            catch (Exception e)
            {
                throw new ApplicationException("Cannot load " + infoDB, e);
            }
        }

        /// <summary>
        /// Reads the fixed encoder properties from the current Encoder row. The column names must
        /// match exactly, including punctuation such as "Max." and "HTTPS(SSL)".
        /// </summary>
        private void ReadDeviceDB(SQLiteDataReader reader, EncoderInfo Info)
        {
            Info.NtscPalAutoDetection = TranslateConfigValue(reader.GetString(reader.GetOrdinal("NTSC/PAL Auto Detection")));
            Info.DeInterlacingFilter = TranslateConfigValue(reader.GetString(reader.GetOrdinal("De-interlacing Filter")));
            Info.NumberOfRS485Interface = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Number of RS-485 Interface")));
            Info.IPv6Support = TranslateConfigValue(reader.GetString(reader.GetOrdinal("IPv6 Support")));
            Info.ONVIFConformance = TranslateConfigValue(reader.GetString(reader.GetOrdinal("ONVIF Conformance")));
            Info.MaxUserAccess = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. User Access")));
            Info.MaxResolution = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. Resolution")));
            Info.MaxFrameratePerChannel = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. Framerate per Channel")));
            Info.MaxStreamingCapability = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Max. Streaming Capability")));
            Info.AudioCompression = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Audio Compression")));
            Info.HTTPSAuthentication = TranslateConfigValue(reader.GetString(reader.GetOrdinal("HTTPS(SSL) Authentication")));
            Info.DigestLoginAuthentication = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Digest Login Authentication")));
            Info.IPAddressFiltering = TranslateConfigValue(reader.GetString(reader.GetOrdinal("IP Address Filtering")));
            Info.UserAccessLog = TranslateConfigValue(reader.GetString(reader.GetOrdinal("User Access Log")));
            Info.OperatingTemperature = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Operating Temperature")));
            Info.OperatingHumidity = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Operating Humidity")));
            Info.InputVoltage = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Input Voltage")));
        }

        /// <summary>
        /// Casts the stored type index to EncoderConfigType and assigns the translated text to the
        /// matching property. An index with no case is ignored. If several select rows for one
        /// model map to the same type, the last one read wins. For example, a row whose type is
        /// EncoderType and whose text is "Yes" sets EncoderType to Resources.Yes.
        /// </summary>
        private void ReadSelectDB(EncoderInfo Info, DBRepository config)
        {
            string configValue = TranslateConfigValue(config.Configuration);

            switch ((EncoderConfigType)config.RContypeIdx)
            {
                case EncoderConfigType.EncoderType:
                    Info.EncoderType = configValue;
                    break;
                case EncoderConfigType.NumberOfChannels:
                    Info.NumberOfChannels = configValue;
                    break;
                case EncoderConfigType.AudioSupport:
                    Info.AudioSupport = configValue;
                    break;
                case EncoderConfigType.RS485Support:
                    Info.RS485Support = configValue;
                    break;
                case EncoderConfigType.LocalStorage:
                    Info.LocalStorage = configValue;
                    break;
                case EncoderConfigType.AlarmInput:
                    Info.AlarmInput = configValue;
                    break;
                case EncoderConfigType.AlarmOutput:
                    Info.AlarmOutput = configValue;
                    break;
                case EncoderConfigType.PowerOverEthernet:
                    Info.PowerOverEthernet = configValue;
                    break;
            }
        }

        /// <summary>
        /// Only the exact, case-sensitive text "Fundamental Options" selects the fundamental set.
        /// Every other string returns the system set. A null filter throws, because Equals is
        /// called on it.
        /// </summary>
        public FilterDictionary GetFilterDictionary(String filter)
        {
            if (filter.Equals("Fundamental Options"))
            {
                return FundamentalFilterDictionary;
            }
            else
            {
                return SystemFilterDictionary;
            }
        }

        /// <summary>
        /// Swaps exact, case-sensitive English values for localized Resources strings. For example,
        /// "Yes" becomes Resources.Yes, while "yes" is returned unchanged. Unlisted values pass
        /// through as stored.
        /// </summary>
        private string TranslateConfigValue(string configValue)
        {
            if (configValue == "Yes")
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
            else if (configValue == "10 profiles")
            {
                return Resources._10_profiles;
            }
            else if (configValue == "Bi-directional")
            {
                return Resources.Bi_directional;
            }
            else if (configValue == "Built-in")
            {
                return Resources.Built_in;
            }
            else
                return configValue;
        }
    }
}
