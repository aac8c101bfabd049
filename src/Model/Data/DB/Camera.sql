-- IP camera catalogue. Build: sqlite3 Camera.db < Camera.sql
CREATE TABLE Camera_Configuration(CConIdx INTEGER NOT NULL, CContypeIdx INTEGER NOT NULL, Configuration TEXT NOT NULL);
CREATE TABLE Camera_Select(Model TEXT NOT NULL, CConIdx INTEGER NOT NULL);
CREATE TABLE Camera(Model TEXT NOT NULL, "Megapixel Sensor" TEXT NOT NULL, "Sensor size in Megapixel" TEXT NOT NULL,
  "Max. Framerate" TEXT NOT NULL, "Min. Illumination (Color)" TEXT NOT NULL, "Min. Illumination (B/W)" TEXT NOT NULL,
  "Focal Length" TEXT NOT NULL, "Max. Aperture Ratio" TEXT NOT NULL, "Angular Field of View" TEXT NOT NULL,
  "Min. Object Distance" TEXT NOT NULL, Mount_Type TEXT NOT NULL, "Pan Range" TEXT NOT NULL, "Pan Speed (Preset)" TEXT NOT NULL,
  "Pan Speed (Manual)" TEXT NOT NULL, "Tilt Range" TEXT NOT NULL, "Tilt Speed (Preset)" TEXT NOT NULL,
  "Tilt Speed (Manual)" TEXT NOT NULL, "Number of Presets" TEXT NOT NULL, "Digital Zoom Ratio" TEXT NOT NULL,
  "SmartViewer4.0 Compatible" TEXT NOT NULL, "IPv6 Support" TEXT NOT NULL, "Max. User Access" TEXT NOT NULL,
  "Audio Compression" TEXT NOT NULL, "Bi-directional Audio" TEXT NOT NULL, "Full duplex audio" TEXT NOT NULL,
  "HTTPS(SSL) Authentication" TEXT NOT NULL, "Digest Authentication" TEXT NOT NULL, "IP Address Filtering" TEXT NOT NULL,
  "IEEE 802.1x Authentication" TEXT NOT NULL, "User Access Log" TEXT NOT NULL, "Operating Temperature (°C)" TEXT NOT NULL,
  "Operating Humidity" TEXT NOT NULL, "IP Rating" TEXT NOT NULL, "Zoom Ratio" TEXT NOT NULL,
  "Max. Streaming Capability" TEXT NOT NULL, "Input Voltage" TEXT NOT NULL, "Power over Ethernet" TEXT NOT NULL);
INSERT INTO Camera VALUES
('QVL-NX120','1.3 Megapixel / HD','1.3M','30fps','0.3Lux','0.03Lux','N/A','N/A','N/A','N/A','C/CS','N/A','N/A','N/A','N/A','N/A','N/A','N/A','x16','Yes','Yes','10','G.711','Bi-directional','No','Yes','Yes','Yes','Yes','Yes','-10 ~ +50','Less than 90% RH','N/A','N/A','10 profiles','12VDC','Yes'),
('QVL-ND210','2 Megapixel / Full HD','2M','30fps','0.1Lux','0.01Lux','2.8 ~ 12mm','F1.4','H: 100° ~ 29°','0.3m','Built-in','N/A','N/A','N/A','N/A','N/A','N/A','N/A','x16','Yes','Yes','10','N/A','No','No','Yes','Yes','Yes','Yes','Yes','-10 ~ +50','Less than 90% RH','N/A','4.3x','10 profiles','12VDC','Yes'),
('QVL-NB230','2 Megapixel / Full HD','2M','30fps','0.1Lux','0Lux (IR LED on)','2.8 ~ 12mm','F1.4','H: 100° ~ 29°','0.3m','Built-in','N/A','N/A','N/A','N/A','N/A','N/A','N/A','x16','Yes','Yes','10','N/A','No','No','Yes','Yes','Yes','Yes','Yes','-30 ~ +50','Less than 90% RH','IP66','4.3x','10 profiles','12VDC','Yes'),
('QVL-NP250','2 Megapixel / Full HD','2M','30fps','0.05Lux','0.005Lux','4.45 ~ 89mm','F1.6 ~ F3.0','H: 62° ~ 3.4°','1.5m','Built-in','360° Endless','400°/sec','0.05°/sec ~ 150°/sec','-10° ~ 190°','300°/sec','0.05°/sec ~ 120°/sec','300','x16','Yes','Yes','10','G.711','Bi-directional','Yes','Yes','Yes','Yes','Yes','Yes','-40 ~ +55','Less than 90% RH','IP66','20x','10 profiles','24VAC','Yes (PoE+)');
-- Model letters, and the configuration rows with the letters of the models that have them.
CREATE TEMP TABLE m(k, name);
INSERT INTO m VALUES('A','QVL-NX120'),('B','QVL-ND210'),('C','QVL-NB230'),('D','QVL-NP250');
-- t is the CameraConfigType index.
CREATE TEMP TABLE c(t, v, ks);
INSERT INTO c VALUES(0,'Box','A'),(0,'Dome','B'),(0,'Bullet','C'),(0,'PTZ','D'),
(1,'1.3 Megapixel / HD','A'),(1,'2 Megapixel / Full HD','BCD'),(2,'H.264','ABCD'),(2,'MJPEG','ABCD'),
(3,'IR Cut Filter','ABC'),(3,'Electrical','D'),(4,'Yes','ABD'),(4,'No','C'),(5,'Indoor','AB'),(5,'Yes','CD'),
(6,'Yes','BD'),(6,'No','AC'),(7,'Bi-directional','AD'),(7,'No','BC'),(8,'Yes','BC'),(8,'No','AD'),
(9,'Yes','AD'),(9,'No','BC'),(10,'Yes','D'),(10,'No','ABC'),(11,'Yes','ABD'),(11,'No','C'),
(12,'1','AD'),(12,'N/A','BC'),(13,'1','AD'),(13,'N/A','BC'),(14,'PoE / 12VDC','ABC'),(14,'PoE+ / 24VAC','D'),
(15,'CMOS','ABCD'),(16,'1/3"','ABC'),(16,'1/2.8"','D'),(17,'No','A'),(17,'Yes','BCD'),
(18,'N/A','A'),(18,'Varifocal Lens','BC'),(18,'Zoom Lens','D'),(19,'N/A','A'),(19,'Manual','BC'),(19,'Auto','D'),
(20,'2.8 ~ 12mm','BC'),(20,'4.45 ~ 89mm','D'),(21,'N/A','A'),(21,'4.3x','BC'),(21,'20x','D'),
(22,'0.1Lux','ABC'),(22,'0.05Lux','D'),(23,'Profile S','ABCD'),(24,'Yes','ABCD'),(25,'Yes','AD'),(25,'No','BC'),
(26,'Yes','D'),(26,'No','ABC'),(27,'30fps','A'),(27,'30fps @ 2MP and below','BCD'),(28,'Auto / Manual','D'),
(29,'Yes','ABD'),(29,'No','C'),(30,'Yes','AD'),(30,'No','BC'),(31,'Yes','AD'),(31,'No','BC');
INSERT INTO Camera_Configuration SELECT rowid, t, v FROM c;
INSERT INTO Camera_Select SELECT m.name, c.rowid FROM c JOIN m ON instr(c.ks, m.k) ORDER BY m.k, c.rowid;
