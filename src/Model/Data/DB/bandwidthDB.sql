-- Bandwidth table: one row per camera group (the bandwidthType of the XML device lists), complexity, codec,
-- resolution and frame rate. Best..Worst are Mbps per compression level, TargetBitrate the tested VBR rate.
-- Build: sqlite3 bandwidthDB.db < bandwidthDB.sql
CREATE TABLE tblBandWidth(ModelCategory TEXT NOT NULL, Movement TEXT NOT NULL, CODEC TEXT NOT NULL,
  BitrateControl TEXT NOT NULL, TargetBitrate TEXT NOT NULL, Resolution TEXT NOT NULL, FrameRate INTEGER NOT NULL,
  Best REAL NOT NULL, Comp5 REAL NOT NULL, Comp10 REAL NOT NULL, Comp15 REAL NOT NULL, Worst REAL NOT NULL);
WITH grp(g, o, w, h) AS (VALUES('FHD',1,1920,1080),('FHD',2,1280,720),('FHD',3,640,480),('FHD',4,320,240),
   ('HD',1,1280,720),('HD',2,640,480),('HD',3,320,240),('D1',1,704,480),('D1',2,640,480),('D1',3,352,240),('D1',4,320,240)),
 cx(x, o, k) AS (VALUES('HIGH',1,1.0),('MID',2,0.6),('LOW',3,0.35)),
 cd(codec, o, bpp) AS (VALUES('H.264',1,0.1),('MJPEG',2,1.0),('MPEG-4',3,0.2)),
 fr(r) AS (VALUES(30),(25),(20),(15),(10),(5),(1)),
 t AS (SELECT g, x, codec, w, h, r, w * h * r * bpp * k / 1048576.0 AS mb FROM grp, cx, cd, fr ORDER BY g, cx.o, cd.o, grp.o, r DESC)
INSERT INTO tblBandWidth SELECT g || '_' || x, x, codec, 'VBR', CAST(round(mb * 1024) AS INTEGER) || 'kbps', w || 'x' || h, r,
  round(mb * 1.5, 3), round(mb * 1.2, 3), round(mb, 3), round(mb * 0.8, 3), round(mb * 0.5, 3) FROM t;
