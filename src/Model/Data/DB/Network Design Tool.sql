-- CMS and CALDAVIO catalogue; Type tells them apart. Build: sqlite3 "Network Design Tool.db" < "Network Design Tool.sql"
CREATE TABLE CMS_PERFORMANCE_COMMON(Model TEXT NOT NULL, Type TEXT NOT NULL, "Video Supported Format" TEXT NOT NULL,
  "Video Supported Resolution" TEXT NOT NULL, "Audio Supported Format" TEXT NOT NULL, "Audio Functions" TEXT NOT NULL);
CREATE TABLE CMS_PERFORMANCE_LIVE(Model TEXT NOT NULL, "Multi-monitor" TEXT NOT NULL, "Screen-split Mode" TEXT NOT NULL,
  "Sequence Mode" TEXT NOT NULL, "PTZ Control" TEXT NOT NULL, "360-Degree Viewing" TEXT NOT NULL, "Favorite List" TEXT NOT NULL,
  "Map Monitoring" TEXT NOT NULL, "Simple Recording" TEXT NOT NULL, Functions TEXT NOT NULL);
CREATE TABLE CMS_PERFORMANCE_SEARCH(Model TEXT NOT NULL, "Search mode" TEXT NOT NULL, "Search Screen-split mode" TEXT NOT NULL,
  "Search Video Control" TEXT NOT NULL, "Search Functions" TEXT NOT NULL, Backup TEXT NOT NULL);
CREATE TABLE CMS_PERFORMANCE_EVENT(Model TEXT NOT NULL, "Real-time event list" TEXT NOT NULL, "Searching events" TEXT NOT NULL,
  "Event Reporting" TEXT NOT NULL, "Event Confirming" TEXT NOT NULL, "Event History" TEXT NOT NULL, "Instant Viewer" TEXT NOT NULL,
  "Instant Player" TEXT NOT NULL, "Event Action" TEXT NOT NULL);
CREATE TABLE CMS_CONFIGURATIONS(Model TEXT NOT NULL, "Site/User management" TEXT NOT NULL, "Device management" TEXT NOT NULL,
  "Screen management Layouts" TEXT NOT NULL, "Screen management Monitor" TEXT NOT NULL, Environment TEXT NOT NULL,
  "System settings" TEXT NOT NULL, "Time synchronization" TEXT NOT NULL, "Update" TEXT NOT NULL);
CREATE TABLE CMS_GENERAL(Model TEXT NOT NULL, "Supported devices" TEXT NOT NULL,
  "Maximum number of Media Gateways per system" TEXT NOT NULL, "Maximum number of cameras per Media Gateway" TEXT NOT NULL,
  "Maximum number of clients per Media Gateway" TEXT NOT NULL, Modules TEXT NOT NULL, Connections TEXT NOT NULL,
  Language TEXT NOT NULL, "System Requirement Recommended" TEXT NOT NULL, "System Requirement Minimum" TEXT NOT NULL,
  "System Requirement Operating System" TEXT NOT NULL);
-- The four CALDAVIO roles share one set of values.
CREATE TEMP TABLE n(name);
INSERT INTO n VALUES('CALDAVIO-System Manager'),('CALDAVIO-Media Gateway'),('CALDAVIO-Console'),('CALDAVIO-Standalone');
INSERT INTO CMS_PERFORMANCE_COMMON VALUES
('QVL-CMS100','CMS','H.264, MPEG-4, MJPEG','Up to 1920x1080','G.711, G.726','Bi-directional audio (Listen/Talk)'),
('QVL-CMS500','CMS','H.264, MPEG-4, MJPEG','Up to 2048x1536','G.711, G.726','Bi-directional audio (Listen/Talk)');
INSERT INTO CMS_PERFORMANCE_COMMON SELECT name,'CALDAVIO','H.264, MPEG-4, MJPEG','Up to 1920x1080','G.711','Bi-directional audio (Listen/Talk)' FROM n;
INSERT INTO CMS_PERFORMANCE_LIVE VALUES
('QVL-CMS100','N/A','up to 16-splits ','Yes','Yes','N/A','Favorite view (Save the current split mode setting), Sequence of the favorite list','N/A','Recording of the selected video tile during 2hours (SEC format)','OSD On/Off, Snapshot / Prints Image, Brightness/Contrast control, Keep Aspect Ratio/Original size, Deinterlacing, Flip, Digital zoom'),
('QVL-CMS500','Up to 4 monitors','up to 16-splits ','Yes','Yes','Yes','Favorite view (Save the current split mode setting), Sequence of the favorite list','Yes','Recording of the selected video tile during 2hours (SEC format)','OSD On/Off, Snapshot / Prints Image, Brightness/Contrast control, Keep Aspect Ratio/Original size, Deinterlacing, Flip, Digital zoom');
INSERT INTO CMS_PERFORMANCE_LIVE SELECT name,'Up to 4 monitors (Follow_the_recommended_system_requirement)','up to 16-splits per monitor','Yes','Yes','Yes','Yes','Yes','Recording of the selected video tile during 1hour','OSD On/Off, Snapshot / Prints Image, Brightness/Contrast control, Keep Aspect Ratio/Original size, Deinterlacing, Flip, Digital zoom' FROM n;
INSERT INTO CMS_PERFORMANCE_SEARCH VALUES
('QVL-CMS100','Date/Time, Event','up to 16-splits ','Play, Pause, Step, Speed','Up to 16 footages can be played simultaneously','Local storage, back up format(SEC)'),
('QVL-CMS500','Date/Time, Event','up to 16-splits ','Play, Pause, Step, Speed','Up to 16 footages can be played simultaneously','Local storage, back up format(SEC)');
INSERT INTO CMS_PERFORMANCE_SEARCH SELECT name,'Date/Time, Event','up to 16-splits per monitor','Play, Pause, Step, Speed','Up to 16 footages can be played simultaneously','Local storage, back up format(SEC)' FROM n;
INSERT INTO CMS_PERFORMANCE_EVENT VALUES
('QVL-CMS100','Shows real-time event list of the device(event status, type, device, time(PC)), Viewing instant video image','Yes','N/A','N/A','N/A','Yes','Plays the corresponding camera’s video image (DVR/NVR)','Sound, Instant Player pop-up'),
('QVL-CMS500','Shows real-time event list of the device(event status, type, device, time(PC)), Viewing instant video image','Yes','N/A','N/A','Yes','Yes','Plays the corresponding camera’s video image (DVR/NVR)','Sound, Instant Player pop-up');
INSERT INTO CMS_PERFORMANCE_EVENT SELECT name,'Shows real-time event list of the device(event status, type, device, time(PC)), Viewing instant video image','Yes','Manual report (show events and statistics)','set alarm details Normal/Abnormal/Etc, confirm action','the confirmed details of the selected event from the list','Display the selecting camera. Confirm the event, record event remarks and end the event status.','Plays the corresponding camera’s video image','Define various system actions (output) for events (input) from devices, action (output) types: Instant Viewer, Preset, Alarm Out, Pop-up, Sound and E-mail notification' FROM n;
INSERT INTO CMS_CONFIGURATIONS VALUES
('QVL-CMS100','Yes','Automatic device IP scanning, Viewing the device settings(Device webpage), Exporting/Importing devices settings, Updating the device firmware','Yes','N/A','Yes','Yes','Yes','Automatic self upgrade(Connection to Quavilor upgrade server)'),
('QVL-CMS500','Yes','Automatic device IP scanning, Viewing the device settings(Device webpage), Exporting/Importing devices settings, Updating the device firmware','Yes','Yes','Yes','Yes','Yes','Automatic self upgrade(Connection to Quavilor upgrade server)');
INSERT INTO CMS_CONFIGURATIONS SELECT name,'Site/User group/User account management, Permission management for viewer functions','Automatic device IP scanning, Viewing the device settings(Device webpage), Exporting/Importing devices settings, Updating the device firmware','Setting/Adding/Deleting Layouts, Map/Video Layout','Split View Mode for Map Layout, 2D/3D View, Zoom in/out, video popup(Instant viewer), Camera/Sensor/Alarm icons on the map ','Yes','Yes','Yes','Automatic self upgrade(Connection to Quavilor upgrade server)' FROM n;
INSERT INTO CMS_GENERAL VALUES
('QVL-CMS100','Quavilor N/W Camera/Encoder, DVR/NVR','N/A','N/A','N/A','N/A','36 devices','English, Korean','Quad-core CPU, 8GB RAM','Dual-core CPU, 4GB RAM','64-bit desktop OS'),
('QVL-CMS500','Quavilor N/W Camera/Encoder, DVR/NVR','N/A','N/A','N/A','N/A','36 devices, 4 monitors','English, Korean','Quad-core CPU, 16GB RAM','Quad-core CPU, 8GB RAM','64-bit desktop OS');
INSERT INTO CMS_GENERAL SELECT name,'Quavilor N/W Camera/Encoder, DVR/NVR ','Default 4 Media Gateway','N/W Camera 72channels or DVR/NVR 288channels(36)','5 Clients','System Manager, Media Gateway, Console, Service Manager, Schedule backup','72 devices per Media Gateway','English, Korean','Quad-core CPU, 16GB RAM','Quad-core CPU, 8GB RAM','64-bit server OS' FROM n;
