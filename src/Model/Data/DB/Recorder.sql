-- Recorder catalogue: hardware NVRs, software NVRs and DVRs. Build: sqlite3 Recorder.db < Recorder.sql
CREATE TABLE Recorder_Configuration(RConIdx INTEGER NOT NULL, RContypeIdx INTEGER NOT NULL, Configuration TEXT NOT NULL);
CREATE TABLE Recorder_Select(HW_NVR_Model TEXT NOT NULL, DVR_Model TEXT NOT NULL, RConIdx INTEGER NOT NULL);
CREATE TABLE Recorder_HW_NVR(HW_NVR_Model TEXT NOT NULL, "Supported IP Cameras" TEXT NOT NULL,
  "Max. Number of Internal HDD" TEXT NOT NULL, "Max. Storage Capacity" TEXT NOT NULL, "USB Backup" TEXT NOT NULL,
  "Backup File Format" TEXT NOT NULL, "Audio Support" TEXT NOT NULL, "Audio Compression" TEXT NOT NULL, "Alarm I/O" TEXT NOT NULL,
  "USB port" TEXT NOT NULL, "eSATA port" TEXT NOT NULL, "Max. Remote Users" TEXT NOT NULL,
  "Event Notification via E-mail" TEXT NOT NULL, "Automatic Self Upgrade" TEXT NOT NULL);
CREATE TABLE Recorder_DVR(DVR_Model TEXT NOT NULL, "Max. Number of Internal HDD" TEXT NOT NULL, "USB Backup" TEXT NOT NULL,
  "Backup File Format" TEXT NOT NULL, "Audio Support" TEXT NOT NULL, "Audio Compression" TEXT NOT NULL, "Alarm I/O" TEXT NOT NULL,
  "USB port" TEXT NOT NULL, "eSATA port" TEXT NOT NULL, "Max. Remote Users" TEXT NOT NULL,
  "Event Notification via E-mail" TEXT NOT NULL, "Automatic Self Upgrade" TEXT NOT NULL);
CREATE TABLE Recorder_SW_NVR(SW_NVR_Model TEXT NOT NULL, "Supported device" TEXT NOT NULL, "Max. number of channels" TEXT NOT NULL,
  "Total throughput" TEXT NOT NULL, "Video Streaming" TEXT NOT NULL, "Max. number of HDD" TEXT NOT NULL,
  "Supported storage device" TEXT NOT NULL, "Manual backup device" TEXT NOT NULL, "Manual backup format" TEXT NOT NULL,
  "Schedule backup device" TEXT NOT NULL, "Schedule backup format" TEXT NOT NULL, "Supported format" TEXT NOT NULL,
  "Bi-directional audio" TEXT NOT NULL, "Auto power-on recording" TEXT NOT NULL, "IP filtering for remote user" TEXT NOT NULL,
  "Automatic self upgrade" TEXT NOT NULL, "Event e-mail notification" TEXT NOT NULL, "iPOLiS mobile viewer support" TEXT NOT NULL,
  "Software Development Kit (SDK) support" TEXT NOT NULL, "Max. number of remote user" TEXT NOT NULL, CPU TEXT NOT NULL,
  "Video memory" TEXT NOT NULL, OS TEXT NOT NULL);
-- "Max. Remote Users": the first three numbers are the search, live unicast and live multicast limits.
INSERT INTO Recorder_HW_NVR VALUES
('QVL-RN408','Quavilor, RTSP compatible cameras','2','12TB','Yes','BU(NVR player), EXE(include player)','Yes','G.711','4 / 1','2','1','Search 3, Live unicast 10, Live multicast 20','Yes','Yes'),
('QVL-RN416','Quavilor, RTSP compatible cameras','4','24TB','Yes','BU(NVR player), EXE(include player)','Yes','G.711','16 / 4','3','1','Search 5, Live unicast 20, Live multicast 40','Yes','Yes');
INSERT INTO Recorder_DVR VALUES
('QVL-RD504','1','Yes','AVI, JPEG','Yes','G.723','4 / 1','2','0','Search 3, Live unicast 10, Live multicast 20','Yes','No'),
('QVL-RD508','2','Yes','AVI, JPEG','Yes','G.723','8 / 2','2','1','Search 3, Live unicast 10, Live multicast 20','Yes','Yes');
INSERT INTO Recorder_SW_NVR VALUES
('QVL-SNV32','Quavilor''s Network Camera, Encoder','32','200Mbps','H.264, MJPEG','8','Internal HDD, NAS','DVD/CD, USB HDD, USB flash memory','AVI','USB HDD','AVI','H.264, MJPEG, MPEG-4','Yes','Yes','Yes','No','Yes','Yes','Yes','10','Inter core i7','256MB, 2HDDs(SATA II) above','64-bit desktop OS'),
('QVL-SNV64','Quavilor''s Network Camera, Encoder','64','400Mbps','H.264, MJPEG','16','Internal HDD, NAS, SAN','DVD/CD, USB HDD, USB flash memory','AVI','USB HDD, NAS','AVI','H.264, MJPEG, MPEG-4','Yes','Yes','Yes','No','Yes','Yes','Yes','20','Inter core i7','256MB, 2HDDs(SATA II) above','64-bit server OS');
-- Letters A, B are the hardware NVRs and C, D the DVRs.
CREATE TEMP TABLE m(k, name);
INSERT INTO m VALUES('A','QVL-RN408'),('B','QVL-RN416'),('C','QVL-RD504'),('D','QVL-RD508');
-- t is the NvrConfigType / DvrConfigType index.
CREATE TEMP TABLE c(t, v, ks);
INSERT INTO c VALUES(0,'H.264','ABCD'),(0,'M-JPEG','AB'),(0,'MPEG-4','ABD'),(1,'8','AD'),(1,'16','B'),(1,'4','C'),
(2,'40Mbps','A'),(2,'80Mbps','B'),(2,'120fps @ 4CIF','C'),(2,'240fps @ 4CIF','D'),
(3,'240fps @ 1080p','A'),(3,'480fps @ 1080p','B'),(3,'120fps','C'),(3,'240fps','D'),(4,'No','ACD'),(4,'Yes','B'),
(5,'eSATA','ABD'),(5,'No','C'),(6,'No','ABC'),(6,'Yes','D'),(7,'HDMI, VGA','AB'),(7,'Composite','CD'),
(8,'Yes','ABD'),(8,'No mobile viewer support','C'),(9,'Mouse included','ABCD'),(10,'IR Remote Control support','AB'),
(13,'Coax control','C'),(13,'RS-485','D'),(14,'No ATM/POS support','C'),(14,'Yes','D'),
(15,'No Keyboard Support','C'),(15,'Quavilor CCTV Keyboard','D'),(16,'3rd party coaxial protocol support','C'),
(16,'3rd party RS-485 protocol','D'),(17,'No spot Monitor','C'),(17,'Single Screen','D'),(18,'No','C'),(18,'Yes','D');
INSERT INTO Recorder_Configuration SELECT rowid, t, v FROM c;
INSERT INTO Recorder_Select SELECT CASE WHEN m.k < 'C' THEN m.name ELSE '' END, CASE WHEN m.k < 'C' THEN '' ELSE m.name END, c.rowid
  FROM c JOIN m ON instr(c.ks, m.k) ORDER BY m.k, c.rowid;
