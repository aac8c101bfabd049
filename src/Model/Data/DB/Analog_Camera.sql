-- Analog camera catalogue. Build: sqlite3 Analog_Camera.db < Analog_Camera.sql
CREATE TABLE Camera_Configuration(CConIdx INTEGER NOT NULL, CContypeIdx INTEGER NOT NULL, Configuration TEXT NOT NULL);
CREATE TABLE Camera_Select(Model TEXT NOT NULL, CConIdx INTEGER NOT NULL);
CREATE TABLE Analog_Camera(Model TEXT NOT NULL, "Imaging Device" TEXT NOT NULL, "Scanning System" TEXT NOT NULL,
  "Horizontal Resolution (Color)" TEXT NOT NULL, "Min. Illumination (Color)" TEXT NOT NULL, "Min. Illumination (B/W)" TEXT NOT NULL,
  "S/N Ratio" TEXT NOT NULL, "Video Output" TEXT NOT NULL, "Image Resolution" TEXT NOT NULL, "Sensor pitch" TEXT NOT NULL,
  "Measured wavelength range" TEXT NOT NULL, "Video ratio (Sensor)" TEXT NOT NULL, "Thermal sensitivity (NETD)" TEXT NOT NULL,
  "Focal Length" TEXT NOT NULL, "Zoom Ratio" TEXT NOT NULL, "Max. Aperture Ratio" TEXT NOT NULL, "Angular Field of View" TEXT NOT NULL,
  "Min. Object Distance" TEXT NOT NULL, "Lens Type" TEXT NOT NULL, "Mount Type" TEXT NOT NULL,
  "IFOV (Instaneous Filed of View)" TEXT NOT NULL, "Pan Range" TEXT NOT NULL, "Pan Speed (Preset)" TEXT NOT NULL,
  "Pan Speed (Manual)" TEXT NOT NULL, "Tilt range" TEXT NOT NULL, "Tilt Speed (Preset)" TEXT NOT NULL,
  "Tilt Speed (Manual)" TEXT NOT NULL, "Number of Presets" TEXT NOT NULL, "Zoom movement speed (Wide to Tele)" TEXT NOT NULL,
  "RS-485 protocol" TEXT NOT NULL, "Coaxial protocol" TEXT NOT NULL, "Intelligent Video" TEXT NOT NULL, PIP TEXT NOT NULL,
  VPS TEXT NOT NULL, "Image Mode" TEXT NOT NULL, "Digital Zoom Ratio" TEXT NOT NULL, "Temp Display" TEXT NOT NULL,
  "ISO / Fire man" TEXT NOT NULL, "Operating Temperature" TEXT NOT NULL, "Operating Humidity" TEXT NOT NULL,
  "IP Rating" TEXT NOT NULL, "Input Voltage / Current" TEXT NOT NULL, Color TEXT NOT NULL, Material TEXT NOT NULL);
INSERT INTO Analog_Camera VALUES
('QVL-AD100','1/3" CCD','2:1 Interlace','700TVL','0.2Lux','0.02Lux','52dB','CVBS 1.0Vp-p / 75Ω','N/A','N/A','N/A','N/A','N/A','2.8 ~ 10mm','N/A','F1.2','H: 90° ~ 30°','0.3m','Varifocal Lens','Board','N/A','N/A','N/A','N/A','N/A','N/A','N/A','N/A','N/A','N/A','Coaxial control','N/A','No','No','Color/BW','x16','N/A','N/A','-10°C ~ +50°C','Less than 90% RH','N/A','12VDC / 150mA','White','Plastic'),
('QVL-AP300','1/4" CCD','2:1 Interlace','600TVL','0.1Lux','0.01Lux','50dB','CVBS 1.0Vp-p / 75Ω','N/A','N/A','N/A','N/A','N/A','3.5 ~ 105mm','30x','F1.6 ~ F3.8','H: 55° ~ 2°','1.5m','Zoom Lens','Built-in','N/A','360° Endless','380°/sec','0.1°/sec ~ 120°/sec','0° ~ 180°','300°/sec','0.1°/sec ~ 90°/sec','255','3.5sec','3rd party RS-485 protocol','3rd party coaxial protocol support','Auto Tracking','No','No','Color/BW','x16','N/A','N/A','-40°C ~ +50°C','Less than 90% RH','IP66','24VAC / 1.5A','Ivory','Aluminium');
CREATE TEMP TABLE m(k, name);
INSERT INTO m VALUES('A','QVL-AD100'),('B','QVL-AP300');
-- t is the AnalogCameraConfigType index.
CREATE TEMP TABLE c(t, v, ks);
INSERT INTO c VALUES(0,'Dome','A'),(0,'PTZ','B'),(1,'IR Cut Filter','A'),(1,'Electrical','B'),(2,'No','A'),(2,'Yes','B'),
(3,'Indoor','A'),(3,'Yes','B'),(4,'No','A'),(4,'Yes','B'),(5,'Yes','A'),(5,'No','B'),(6,'No','A'),(6,'Yes','B'),
(7,'N/A','A'),(7,'4','B'),(8,'N/A','A'),(8,'2','B'),(9,'12VDC','A'),(9,'24VAC','B'),(10,'1/3"','A'),(10,'1/4"','B'),
(11,'Yes','AB'),(12,'Manual','A'),(12,'Auto','B'),(14,'N/A','A'),(14,'30x','B'),(15,'0.2Lux','A'),(15,'0.1Lux','B'),
(16,'Coaxial control','A'),(16,'RS-485 control','B'),(17,'N/A','A'),(17,'3rd party RS-485 protocol','B'),
(18,'No','A'),(18,'Yes','B'),(19,'Yes','AB'),(20,'Yes','AB'),(21,'No','A'),(21,'Yes','B');
INSERT INTO Camera_Configuration SELECT rowid, t, v FROM c;
INSERT INTO Camera_Select SELECT m.name, c.rowid FROM c JOIN m ON instr(c.ks, m.k) ORDER BY m.k, c.rowid;
