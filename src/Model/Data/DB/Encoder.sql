-- Video encoder catalogue. Build: sqlite3 Encoder.db < Encoder.sql
CREATE TABLE Encoder_Configuration(EConIdx INTEGER NOT NULL, EContypeIdx INTEGER NOT NULL, Configuration TEXT NOT NULL);
CREATE TABLE Encoder_Select(Model TEXT NOT NULL, EConIdx INTEGER NOT NULL);
CREATE TABLE Encoder(Model TEXT NOT NULL, "NTSC/PAL Auto Detection" TEXT NOT NULL, "De-interlacing Filter" TEXT NOT NULL,
  "Number of RS-485 Interface" TEXT NOT NULL, "IPv6 Support" TEXT NOT NULL, "ONVIF Conformance" TEXT NOT NULL,
  "Max. User Access" TEXT NOT NULL, "Max. Resolution" TEXT NOT NULL, "Max. Framerate per Channel" TEXT NOT NULL,
  "Max. Streaming Capability" TEXT NOT NULL, "Audio Compression" TEXT NOT NULL, "HTTPS(SSL) Authentication" TEXT NOT NULL,
  "Digest Login Authentication" TEXT NOT NULL, "IP Address Filtering" TEXT NOT NULL, "User Access Log" TEXT NOT NULL,
  "Operating Temperature" TEXT NOT NULL, "Operating Humidity" TEXT NOT NULL, "Input Voltage" TEXT NOT NULL);
INSERT INTO Encoder VALUES
('QVL-EN101','Yes','Yes','1','Yes','Profile S','10','704x480','30fps','10 profiles','G.711','Yes','Yes','Yes','Yes','0°C ~ +50°C','20% ~ 80% RH','12VDC / PoE'),
('QVL-EN104','Yes','Yes','4','Yes','Profile S','20','704x480','30fps','10 profiles','G.711','Yes','Yes','Yes','Yes','0°C ~ +50°C','20% ~ 80% RH','12VDC');
CREATE TEMP TABLE m(k, name);
INSERT INTO m VALUES('A','QVL-EN101'),('B','QVL-EN104');
-- t is the EncoderConfigType index.
CREATE TEMP TABLE c(t, v, ks);
INSERT INTO c VALUES(0,'Stand-alone','A'),(0,'Rack-mount','B'),(1,'1','A'),(1,'4','B'),(2,'Bi-directional','A'),(2,'No','B'),
(3,'Yes','AB'),(4,'No','A'),(4,'Yes','B'),(5,'1','A'),(5,'4','B'),(6,'1','AB'),(7,'Yes','A'),(7,'No','B');
INSERT INTO Encoder_Configuration SELECT rowid, t, v FROM c;
INSERT INTO Encoder_Select SELECT m.name, c.rowid FROM c JOIN m ON instr(c.ks, m.k) ORDER BY m.k, c.rowid;
