/*
 * Loads CMS software descriptions from a SQLite file into the inherited infoList, with one CmsInfo
 * per model. LoadInfo takes each model row of type CMS from the common performance table. For
 * each, it looks up one matching row in each of five detail tables by model name and passes the
 * open reader to a Read* helper that fills one group of properties. Every string read goes through
 * TranslateConfigValue, so known English phrases are stored as localized resource strings and all
 * other values are stored as read. Any failure during loading is rethrown as one
 * ApplicationException that names the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data.SQLite;

using NetworkDesignTool.Model;
using NetworkDesignTool.Lang;

namespace NetworkDesignTool.DataAccess
{
    public class CmsInfoRepository : DeviceRepository
    {
        public CmsInfoRepository(string infoDB)
        {
            // Loading runs in the constructor. Any exception ends the load and reaches the
            // caller.
            LoadInfo(infoDB);
        }
        public void AddCmsInfo(string modelName, CmsInfo info)
        {
        }
        /// <summary>
        /// Runs the whole load in one pass over the outer reader. A second command on the same
        /// connection serves the per-model lookups while the outer reader is still open. Only the
        /// first row of each detail table is used. A model with no row in a detail table keeps that
        /// group of properties unset and is still added.
        /// </summary>
        public override void LoadInfo(string infoDB)
        {
            try
            {
                // |DataDirectory| is the ADO.NET substitution token for the application's data
                // directory, so infoDB is a file name or relative path under that directory.
                SQLiteConnection dbConnection = new SQLiteConnection("Data Source=|DataDirectory|" + infoDB);
                dbConnection.Open();

                SQLiteCommand readCommand = new SQLiteCommand(dbConnection);
                // A separate command is needed because readCommand's reader stays open across the
                // whole loop. This one is re-pointed at each detail table in turn.
                SQLiteCommand readCommand2 = new SQLiteCommand(dbConnection);

                readCommand.CommandText = "SELECT * FROM CMS_PERFORMANCE_COMMON WHERE Type=@type";
                // The type filter is passed as a parameter, so the query text stays fixed and only
                // rows whose Type equals "CMS" are loaded.
                readCommand.Parameters.AddWithValue("@type", "CMS");
                SQLiteDataReader reader = readCommand.ExecuteReader();
                while (reader.Read())
                {
                    // The model name is both the CmsInfo identity and the key under which it is
                    // stored at the end of the loop body.
                    string modelName = reader.GetString(reader.GetOrdinal("Model"));
                    CmsInfo cmsInfo = new CmsInfo(modelName);

                    // Reads from the outer reader's current row, so it must run before
                    // reader.Read() advances.
                    ReadPerformanceCommon(reader, cmsInfo);

                    // Without clearing, each outer row would add another @model parameter to the
                    // same command collection.
                    readCommand2.Parameters.Clear();
                    readCommand2.Parameters.AddWithValue("@model", modelName);

                    // The @model parameter set above stays attached while CommandText changes, so
                    // all five queries below filter on the same model.
                    readCommand2.CommandText = "SELECT * from CMS_PERFORMANCE_LIVE where Model=@model";
                    SQLiteDataReader reader2 = readCommand2.ExecuteReader();
                    if (reader2.Read())
                    {
                        ReadPerformanceLive(reader2, cmsInfo);
                    }
                    // Each detail reader is closed before the shared command is executed again for
                    // the next table.
                    reader2.Close();

                    readCommand2.CommandText = "SELECT * from CMS_PERFORMANCE_SEARCH where Model=@model";
                    reader2 = readCommand2.ExecuteReader();
                    if (reader2.Read())
                    {
                        ReadPerformanceSearch(reader2, cmsInfo);
                    }
                    reader2.Close();

                    readCommand2.CommandText = "SELECT * from CMS_PERFORMANCE_EVENT where Model=@model";
                    reader2 = readCommand2.ExecuteReader();
                    if (reader2.Read())
                    {
                        ReadPerformanceEvent(reader2, cmsInfo);
                    }
                    reader2.Close();

                    // Configuration items and the general table below follow the same one-row
                    // pattern as the performance tables.
                    readCommand2.CommandText = "SELECT * from CMS_CONFIGURATIONS where Model=@model";
                    reader2 = readCommand2.ExecuteReader();
                    if (reader2.Read())
                    {
                        ReadConfigurations(reader2, cmsInfo);
                    }
                    reader2.Close();

                    readCommand2.CommandText = "SELECT * from CMS_GENERAL where Model=@model";
                    reader2 = readCommand2.ExecuteReader();
                    if (reader2.Read())
                    {
                        ReadGeneral(reader2, cmsInfo);
                    }
                    reader2.Close();

                    // An exception from Add is not caught here. It ends the whole load through the
                    // catch below, and models already added stay in infoList.
                    infoList.Add(modelName, cmsInfo);
                }
                reader.Close();
                dbConnection.Close();
            }
            catch (Exception e)
            {
                // Every exception, including a missing column or an unreadable cell, is wrapped
                // once with the database name. The original exception is kept as InnerException.
                throw new ApplicationException("Cannot load " + infoDB, e);
            }
        }

        /// <summary>
        /// Reads four columns from the outer CMS_PERFORMANCE_COMMON row. Column names must match
        /// exactly, spaces included. If GetOrdinal finds no such column, it throws, and LoadInfo
        /// wraps that exception.
        /// </summary>
        private void ReadPerformanceCommon(SQLiteDataReader reader, CmsInfo cmsInfo)
        {
            cmsInfo.VideoSupportedFormat = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Video Supported Format")));
            cmsInfo.SupportedResolution = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Video Supported Resolution")));
            cmsInfo.AudioSupportedFormat = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Audio Supported Format")));
            cmsInfo.AudioFunctions = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Audio Functions")));
        }

        /// <summary>
        /// Fills the live-view group from the CMS_PERFORMANCE_LIVE row. ScreenSplitMode for search
        /// is a separate property filled from the search table, not this one.
        /// </summary>
        private void ReadPerformanceLive(SQLiteDataReader reader, CmsInfo cmsInfo)
        {
            cmsInfo.LiveMultiMonitor = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Multi-monitor")));
            cmsInfo.LiveScreenSplitMode = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Screen-split Mode")));
            cmsInfo.LiveSequenceMode = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Sequence Mode")));
            cmsInfo.PTZControl = TranslateConfigValue(reader.GetString(reader.GetOrdinal("PTZ Control")));
            cmsInfo.DegreeViewing360 = TranslateConfigValue(reader.GetString(reader.GetOrdinal("360-Degree Viewing")));
            cmsInfo.LiveFavoriteList = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Favorite List")));
            cmsInfo.Mapmonitoring = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Map Monitoring")));
            cmsInfo.SimpleRecording = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Simple Recording")));
            cmsInfo.LiveFunctions = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Functions")));
        }

        /// <summary>
        /// Fills the search and backup properties from the CMS_PERFORMANCE_SEARCH row.
        /// </summary>
        private void ReadPerformanceSearch(SQLiteDataReader reader, CmsInfo cmsInfo)
        {
            cmsInfo.SearchMode = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Search mode")));
            cmsInfo.ScreenSplitMode = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Search Screen-split mode")));
            cmsInfo.SearchVideoControl = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Search Video Control")));
            cmsInfo.SearchFunctions = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Search Functions")));
            cmsInfo.Backup = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Backup")));
        }

        /// <summary>
        /// Fills the event-handling properties from the CMS_PERFORMANCE_EVENT row.
        /// </summary>
        private void ReadPerformanceEvent(SQLiteDataReader reader, CmsInfo cmsInfo)
        {
            cmsInfo.RealTimeEventList = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Real-time event list")));
            cmsInfo.SearchingEvents = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Searching events")));
            cmsInfo.EventReporting = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Event Reporting")));
            cmsInfo.EventConfirming = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Event Confirming")));
            cmsInfo.EventHistory = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Event History")));
            cmsInfo.InstantViewer = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Instant Viewer")));
            cmsInfo.InstantPlayer = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Instant Player")));
            cmsInfo.EventAction = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Event Action")));
        }

        /// <summary>
        /// Fills the management and settings properties from the CMS_CONFIGURATIONS row.
        /// </summary>
        private void ReadConfigurations(SQLiteDataReader reader, CmsInfo cmsInfo)
        {
            cmsInfo.SiteUserManagement = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Site/User management")));
            cmsInfo.DeviceManagement = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Device management")));
            cmsInfo.ScreenManagementLayouts = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Screen management Layouts")));
            cmsInfo.ScreenManagementMonitor = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Screen management Monitor")));
            cmsInfo.Environment = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Environment")));
            cmsInfo.SystemSettings = TranslateConfigValue(reader.GetString(reader.GetOrdinal("System settings")));
            cmsInfo.TimeSynchronization = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Time synchronization")));
            cmsInfo.Update = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Update")));
        }

        /// <summary>
        /// Fills capacity, module, language and system-requirement text from the CMS_GENERAL row.
        /// The maximum-count columns are kept as translated strings, not parsed as numbers.
        /// </summary>
        private void ReadGeneral(SQLiteDataReader reader, CmsInfo cmsInfo)
        {
            cmsInfo.SupportedDevices = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Supported devices")));
            cmsInfo.MaximumNumberOfMediaGatewaysPerSystem = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Maximum number of Media Gateways per system")));
            cmsInfo.MaximumNumberOfCamerasPerMediaGateway = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Maximum number of cameras per Media Gateway")));
            cmsInfo.MaximumNumberOfClientsPerMediaGateway = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Maximum number of clients per Media Gateway")));
            cmsInfo.Modules = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Modules")));
            cmsInfo.Connections = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Connections")));
            cmsInfo.Language = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Language")));
            cmsInfo.SystemRequirementRecommended = TranslateConfigValue(reader.GetString(reader.GetOrdinal("System Requirement Recommended")));
            cmsInfo.SystemRequirementMinimum = TranslateConfigValue(reader.GetString(reader.GetOrdinal("System Requirement Minimum")));
            cmsInfo.SystemRequirementOperatingSystem = TranslateConfigValue(reader.GetString(reader.GetOrdinal("System Requirement Operating System")));
        }

        /// <summary>
        /// Replaces whole cell texts that exactly match a fixed list of English phrases with their
        /// Resources strings. The match is a full, case-sensitive string comparison, so "N/A"
        /// becomes Resources.N_A, while "n/a" or "N/A " is returned unchanged. The checks run in
        /// order and the first match returns.
        /// </summary>
        private string TranslateConfigValue(string configValue)
        {
            if (configValue == "N/A")
            {
                return Resources.N_A;
            }
            else if (configValue == "Smart Viewer")
            {
                return Resources.Smart_Viewer;
            }
            else if (configValue == "Depending on the device")
            {
                return Resources.Depending_on_the_device;
            }
            else if (configValue == "Bi-directional audio (Listen/Talk)")
            {
                return Resources.Bi_directional_audio_Listen_Talk;
            }
            else if (configValue == "up to 16-splits ")
            {
                return Resources.up_to_16_splits_;
            }
            else if (configValue == "Favorite view (Save the current split mode setting), Sequence of the favorite list")
            {
                return Resources.Favorite_view_Save_the_current_split_mode_setting_Sequence_of_the_favorite_list;
            }
            else if (configValue == "Recording of the selected video tile during 2hours (SEC format)")
            {
                return Resources.Recording_of_the_selected_video_tile_during_2hours_SEC_format;
            }
            else if (configValue == "Up to 16 footages can be played simultaneously")
            {
                return Resources.Up_to_16_footages_can_be_played_simultaneously;
            }
            else if (configValue == "Plays the corresponding camera’s video image (DVR/NVR)")
            {
                return Resources.Plays_the_corresponding_cameras_video_image_DVR_NVR;
            }
            else if (configValue == "Quavilor N/W Camera/Encoder, DVR/NVR")
            {
                return Resources.Quavilor_N_W_Camera_Encoder__DVR_NVR;
            }
            else if (configValue == "Automatic self upgrade(Connection to Quavilor upgrade server)")
            {
                return Resources.Automatic_self_upgrade_Connection_to_Quavilor_upgrade_server;
            }
            else if (configValue == "Local storage, back up format(SEC)")
            {
                return Resources.Local_storage_back_up_format_SEC_;
            }
            else if (configValue == "Shows real-time event list of the device(event status, type, device, time(PC)), Viewing instant video image")
            {
                return Resources.Shows_real_time_event_list_of_the_device_event_status_type_device_time_PC_Viewing_instant_video_image;
            }
            else if (configValue == "Sound, Instant Player pop-up")
            {
                return Resources.Sound_Instant_Player_pop_up;
            }
            else if (configValue == "Automatic device IP scanning, Viewing the device settings(Device webpage), Exporting/Importing devices settings, Updating the device firmware")
            {
                return Resources.Automatic_device_IP_scanning_Viewing_the_device_settings_Device_webpage_Exporting_Importing_devices_settings_Updating_the_device_firmware;
            }
            else if(configValue == "OSD On/Off, Snapshot / Prints Image, Brightness/Contrast control, Keep Aspect Ratio/Original size, Deinterlacing, Flip, Digital zoom")
            {
                return Resources.OSD_On_Off_Snapshot_Prints_Image_Brightness_Contrast_control_Keep_Aspect_Ratio_Original_size_Deinterlacing_Flip_Digital_zoom;
            }
            else
                return configValue; // if nothing, return the configValue as is
        }
    }
    
}
