/*
 * Builds an in-memory catalog of CALDAVIO models from one SQLite file, keyed by model name.
 * LoadInfo walks the CALDAVIO rows of the common performance table. For each model it runs five
 * follow-up queries through a single reused command whose @model parameter is reset per row, and
 * each Read* method copies one table's columns into the CaldavioInfo. Every column value passes
 * through TranslateConfigValue, which swaps known English phrases for Resources strings and
 * returns any other text unchanged. Finished entries go into infoList, which is inherited from
 * DeviceRepository.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using NetworkDesignTool.Model;
using NetworkDesignTool.Common;
using Telerik.Windows.Documents.Model;
using NetworkDesignTool.Lang;

namespace NetworkDesignTool.DataAccess
{
    /// <summary>
    /// Read-only catalog of CALDAVIO models. The constructor loads everything, so constructing it reads
    /// the database synchronously.
    /// </summary>
    public class CaldavioInfoRepository : DeviceRepository
    {
        public CaldavioInfoRepository(string infoDB)
        {
            // The load runs inside the constructor, so a failure surfaces as an
            // ApplicationException from new and the caller never receives a half-built repository.
            LoadInfo(infoDB);
        }

        public void AddCmsInfo(string modelName, CmsInfo info)
        {
        }

        /// <summary>
        /// Reads each CALDAVIO row of CMS_PERFORMANCE_COMMON, then the matching rows of five more tables
        /// keyed by Model, and stores one CaldavioInfo per model. Any exception ends the load and
        /// reaches the caller as an ApplicationException that names the database.
        /// </summary>
        public override void LoadInfo(string infoDB)
        {
            try
            {
                // The SQLite provider expands |DataDirectory| to the application's data directory,
                // so infoDB is a path relative to it, such as the Model/Data/DB/Network Design
                // Tool.db path DataManager passes.
                SQLiteConnection conn = new SQLiteConnection("Data Source=|DataDirectory|" + infoDB);
                conn.Open();
                // command0 drives the outer loop over model rows. command1 is shared by the five
                // per-model queries below, and only its CommandText changes between them.
                SQLiteCommand command0 = new SQLiteCommand(conn);

                SQLiteCommand command1 = new SQLiteCommand(conn);
                command0.CommandText = "SELECT * FROM CMS_PERFORMANCE_COMMON WHERE Type=@type";
                // The type is bound as a parameter and compared with SQL =, so rows of any other
                // Type in this table are skipped.
                command0.Parameters.AddWithValue("@type", "CALDAVIO");
                SQLiteDataReader reader0 = command0.ExecuteReader();
                // reader0 stays open for the whole loop while the reader1 queries run on the same
                // connection.
                while (reader0.Read())
                {
                    // Model serves both as the infoList key and as the join key for every
                    // follow-up query.
                    string modelName = reader0.GetString(reader0.GetOrdinal("Model"));
                    CaldavioInfo caldavioInfo = new CaldavioInfo(modelName);
                    // Clearing first keeps exactly one @model on the reused command. Without it,
                    // each model would append another @model to the collection.
                    command1.Parameters.Clear();
                    command1.Parameters.AddWithValue("@model", modelName);

                    // This reads reader0, the current common-table row, so it must run before
                    // reader0.Read advances to the next model.
                    ReadPerformanceCommon(reader0, caldavioInfo);
                    // Changing CommandText leaves the bound @model value in place, so all five
                    // queries target the same model.
                    command1.CommandText = "SELECT * from CMS_PERFORMANCE_LIVE where Model=@model";
                    SQLiteDataReader reader1 = command1.ExecuteReader();
                    // Only the first matching row is used. If a table has no row for the model,
                    // those CaldavioInfo fields keep whatever the CaldavioInfo constructor set.
                    if (reader1.Read())
                    { ReadPerformanceLive(reader1, caldavioInfo); }
                    // Closing releases this result set before the same command executes again with
                    // new text.
                    reader1.Close();

                    command1.CommandText = "SELECT * from CMS_PERFORMANCE_SEARCH where Model=@model";
                    reader1 = command1.ExecuteReader();
                    if (reader1.Read())
                    { ReadPerformanceSearch(reader1, caldavioInfo); }
                    reader1.Close();

                    command1.CommandText = "SELECT * from CMS_PERFORMANCE_EVENT where Model=@model";
                    reader1 = command1.ExecuteReader();
                    if (reader1.Read())
                    { ReadPerformanceEvent(reader1, caldavioInfo); }
                    reader1.Close();

                    command1.CommandText = "SELECT * from CMS_CONFIGURATIONS where Model=@model";
                    reader1 = command1.ExecuteReader();
                    if (reader1.Read())
                    { ReadConfigurations(reader1, caldavioInfo); }
                    reader1.Close();

                    command1.CommandText = "SELECT * from CMS_GENERAL where Model=@model";
                    reader1 = command1.ExecuteReader();
                    if (reader1.Read())
                    { ReadGeneral(reader1, caldavioInfo); }
                    reader1.Close();

                    // An exception in any earlier step aborts the whole load before this model is
                    // added. Models added on earlier iterations stay in infoList.
                    infoList.Add(modelName, caldavioInfo);
                }
                // Reached only after the last model row. An exception jumps straight to the catch.
                reader0.Close();
                conn.Close();
            }
            catch (Exception e)
            {
                // The original exception is kept as InnerException, so the failing column or SQL
                // error is still available to whoever handles this.
                throw new ApplicationException("Cannot load " + infoDB, e);
            }
        }

        /// <summary>
        /// Takes the outer reader's current row: these four format and function fields come from
        /// the common table itself, not from a follow-up query.
        /// </summary>
        private void ReadPerformanceCommon(SQLiteDataReader reader, CaldavioInfo caldavioInfo)
        {
            // GetOrdinal looks each column up by its header text, and a renamed or missing column
            // throws, which LoadInfo turns into an ApplicationException. GetString is called with
            // no DBNull check.
            caldavioInfo.VideoSupportedFormat = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Video Supported Format")));
            caldavioInfo.SupportedResolution = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Video Supported Resolution")));
            caldavioInfo.AudioSupportedFormat = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Audio Supported Format")));
            caldavioInfo.AudioFunctions = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Audio Functions")));
        }

        /// <summary>
        /// Called only when CMS_PERFORMANCE_LIVE returned a row for the model; otherwise none of
        /// these fields are set.
        /// </summary>
        private void ReadPerformanceLive(SQLiteDataReader reader, CaldavioInfo caldavioInfo)
        {
            caldavioInfo.LiveMultiMonitor = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Multi-monitor")));
            caldavioInfo.LiveScreenSplitMode = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Screen-split Mode")));
            caldavioInfo.LiveSequenceMode = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Sequence Mode")));
            caldavioInfo.PTZControl = TranslateConfigValue(reader.GetString(reader.GetOrdinal("PTZ Control")));
            caldavioInfo.DegreeViewing360 = TranslateConfigValue(reader.GetString(reader.GetOrdinal("360-Degree Viewing")));
            caldavioInfo.LiveFavoriteList = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Favorite List")));
            caldavioInfo.Mapmonitoring = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Map Monitoring")));
            caldavioInfo.SimpleRecording = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Simple Recording")));
            // The plain Functions column of the live table fills LiveFunctions, while the search
            // table's functions go to SearchFunctions.
            caldavioInfo.LiveFunctions = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Functions")));
        }

        /// <summary>
        /// Called only when CMS_PERFORMANCE_SEARCH has a row for the model.
        /// </summary>
        private void ReadPerformanceSearch(SQLiteDataReader reader, CaldavioInfo caldavioInfo)
        {
            caldavioInfo.SearchMode = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Search mode")));
            // The Search Screen-split mode column fills ScreenSplitMode, not a Search-prefixed
            // property, whereas LiveScreenSplitMode comes from the live table.
            caldavioInfo.ScreenSplitMode = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Search Screen-split mode")));
            caldavioInfo.SearchVideoControl = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Search Video Control")));
            caldavioInfo.SearchFunctions = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Search Functions")));
            caldavioInfo.Backup = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Backup")));
        }

        /// <summary>
        /// Called only when CMS_PERFORMANCE_EVENT has a row for the model. The column names here
        /// mix sentence case and title case and are passed exactly as written.
        /// </summary>
        private void ReadPerformanceEvent(SQLiteDataReader reader, CaldavioInfo caldavioInfo)
        {
            caldavioInfo.RealTimeEventList = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Real-time event list")));
            caldavioInfo.SearchingEvents = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Searching events")));
            caldavioInfo.EventReporting = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Event Reporting")));
            caldavioInfo.EventConfirming = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Event Confirming")));
            caldavioInfo.EventHistory = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Event History")));
            caldavioInfo.InstantViewer = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Instant Viewer")));
            caldavioInfo.InstantPlayer = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Instant Player")));
            caldavioInfo.EventAction = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Event Action")));
        }

        /// <summary>
        /// Each value is translated independently, so two columns holding the same text yield the
        /// same resource string.
        /// </summary>
        private void ReadConfigurations(SQLiteDataReader reader, CaldavioInfo caldavioInfo)
        {
            caldavioInfo.SiteUserManagement = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Site/User management")));
            caldavioInfo.DeviceManagement = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Device management")));
            caldavioInfo.ScreenManagementLayouts = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Screen management Layouts")));
            caldavioInfo.ScreenManagementMonitor = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Screen management Monitor")));
            caldavioInfo.Environment = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Environment")));
            caldavioInfo.SystemSettings = TranslateConfigValue(reader.GetString(reader.GetOrdinal("System settings")));
            caldavioInfo.TimeSynchronization = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Time synchronization")));
            caldavioInfo.Update = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Update")));
        }

        /// <summary>
        /// The maximum-count columns are stored as translated text, not numbers, so a value such as
        /// 5 Clients stays a string here.
        /// </summary>
        private void ReadGeneral(SQLiteDataReader reader, CaldavioInfo caldavioInfo)
        {
            caldavioInfo.SupportedDevices = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Supported devices")));
            caldavioInfo.MaximumNumberOfMediaGatewaysPerSystem = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Maximum number of Media Gateways per system")));
            caldavioInfo.MaximumNumberOfCamerasPerMediaGateway = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Maximum number of cameras per Media Gateway")));
            caldavioInfo.MaximumNumberOfClientsPerMediaGateway = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Maximum number of clients per Media Gateway")));
            caldavioInfo.Modules = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Modules")));
            caldavioInfo.Connections = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Connections")));

            // Language is a column of CMS_GENERAL and is unrelated to the UI language chosen
            // through LocalizationInfo.
            caldavioInfo.Language = TranslateConfigValue(reader.GetString(reader.GetOrdinal("Language")));
            caldavioInfo.SystemRequirementRecommended = TranslateConfigValue(reader.GetString(reader.GetOrdinal("System Requirement Recommended")));
            caldavioInfo.SystemRequirementMinimum = TranslateConfigValue(reader.GetString(reader.GetOrdinal("System Requirement Minimum")));
            caldavioInfo.SystemRequirementOperatingSystem = TranslateConfigValue(reader.GetString(reader.GetOrdinal("System Requirement Operating System")));    
        }

        /// <summary>
        /// CALDAVIO DB 값을 다국어로 번역 하기 위한 메서드.
        /// </summary>
        private string TranslateConfigValue(string configValue)
        {
            // Branches are tested top to bottom and the first match wins. Most use ==, an exact
            // ordinal and case-sensitive match, so a cell with different case or extra spaces
            // falls through to the raw value. Three branches use Contains. A null configValue
            // fails every == test and then throws at the first Contains call.
            if (configValue == "N/A")
            {
                return Resources.N_A;
            }
            else if (configValue == "Depending on the device")
            {
                return Resources.Depending_on_the_device;
            }
            else if (configValue == "Bi-directional audio (Listen/Talk)")
            {
                return Resources.Bi_directional_audio_Listen_Talk;
            }
            else if (configValue.Contains("Follow_the_recommended_system_requirement"))
            {
                // The whole cell is replaced by two fixed resources joined by a space, whatever
                // else it held. For example, any value containing that marker yields
                // Up_to_4_monitors, a space, then Follow_the_recommended_system_requirement.
                return Resources.Up_to_4_monitors + " " + Resources.Follow_the_recommended_system_requirement;
            }
            else if (configValue == "up to 16-splits per monitor")
            {
                return Resources.up_to_16_splits_per_monitor;
            }
            else if(configValue == "Recording of the selected video tile during 1hour")
            {
                return Resources.Recording_of_the_selected_video_tile_during_1hour;
            }
            else if (configValue == "Up to 16 footages can be played simultaneously")
            {
                return Resources.Up_to_16_footages_can_be_played_simultaneously;
            }
            else if(configValue.Contains("Manual report (show events and statistics)"))
            {
                // Same pattern as above: text around the matched phrase is discarded and replaced
                // by two resources joined by a space.
                return Resources.Manual_report_show_events_and_statistics + " " + Resources.print__Save_function__format_excel__PDF__word;
            }
            else if (configValue == "set alarm details Normal/Abnormal/Etc, confirm action")
            {
                return Resources.set_alarm_details_Normal_Abnormal_Etc__confirm_action;
            }
            else if(configValue == "the confirmed details of the selected event from the list")
            {
                return Resources.the_confirmed_details_of_the_selected_event_from_the_list;
            }
            else if(configValue == "Display the selecting camera. Confirm the event, record event remarks and end the event status.")
            {
                return Resources.Display_the_selecting_camera__Confirm_the_event__record_event_remarks_and_end_the_event_status_;
            }
            else if(configValue == "Plays the corresponding camera’s video image")
            {
                return Resources.Plays_the_corresponding_cameras_video_image;
            }
            else if (configValue == "Define various system actions (output) for events (input) from devices, action (output) types: Instant Viewer, Preset, Alarm Out, Pop-up, Sound and E-mail notification")
            {
                return Resources.Define_various_system_actions_output_for_events_input_from_devices_action_output_types_Instant_Viewer_Preset_Alarm_Out_Pop_up_Sound_and_E_mail_notification;
            }           
            else if (configValue.Contains("Site/User group/User account management,"))
            {
                // The trailing comma is part of the search text, so a cell that lacks the comma
                // after management reaches the else branch unchanged.
                return Resources.Site_User_group_User_account_management_ + " " + Resources.Permission_management_for_viewer_functions;
            }
            else if (configValue == "Automatic self upgrade(Connection to Quavilor upgrade server)")
            {
                return Resources.Automatic_self_upgrade_Connection_to_Quavilor_upgrade_server;
            }
            else if (configValue == "Quavilor N/W Camera/Encoder, DVR/NVR ")
            {
                // The literal ends in a space, so only a cell that keeps that trailing space
                // matches; a trimmed value is returned untranslated.
                return Resources.Quavilor_N_W_Camera_Encoder__DVR_NVR;
            }
            else if (configValue == "Default 4 Media Gateway")
            {
                return Resources.Default_4_Media_Gateway;
            }
            else if (configValue == "CALDAVIO-Console")
            {
                return Resources.CALDAVIO_Console;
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
            else if (configValue == "OSD On/Off, Snapshot / Prints Image, Brightness/Contrast control, Keep Aspect Ratio/Original size, Deinterlacing, Flip, Digital zoom")
            {
                return Resources.OSD_On_Off_Snapshot_Prints_Image_Brightness_Contrast_control_Keep_Aspect_Ratio_Original_size_Deinterlacing_Flip_Digital_zoom;
            }
            else if (configValue == "N/W Camera 72channels or DVR/NVR 288channels(36)")
            {
                return Resources.N_W_Camera_72channels_or_DVR_NVR_288channels_36;
            }
            else if (configValue == "5 Clients")
            {
                return Resources._5Clients;
            }
            else if (configValue == "System Manager, Media Gateway, Console, Service Manager, Schedule backup")
            {
                return Resources.System_Manager_Media_Gateway_Console_Service_Manager_Schedule_backup;
            }
            else if (configValue == "Setting/Adding/Deleting Layouts, Map/Video Layout")
            {
                return Resources.Setting_Adding_Deleting_Layouts_Map_Video_Layout;
            }
            else if (configValue == "Split View Mode for Map Layout, 2D/3D View, Zoom in/out, video popup(Instant viewer), Camera/Sensor/Alarm icons on the map ")
            {
                // This literal also ends in a space, so it matches only when the cell keeps it.
                return Resources.Split_View_Mode_for_Map_Layout_2D_3D_View_Zoom_in_out_video_popup_Instant_viewer_Camera_Sensor_Alarm_icons_on_the_map;
            }
            else
            {
                // Unlisted values, including numbers and any phrase not matched above, pass
                // through as stored in the database.
                return configValue;
            }
        }
    }
}
