/*
 * Loads a bandwidth table from an SQLite database once, at construction, and turns it into an
 * in-memory tree keyed by camera category, then video complexity, codec, resolution and frame
 * rate. Each row's text columns are parsed into enums, an integer bitrate and a resolution, and
 * AddBandwidthInfo then places the row in the tree, creating any missing levels on the way. Any
 * load failure surfaces from the constructor as an ApplicationException. After that the tree is
 * only read, through GetBandwidthInfo, which hands back the whole subtree for one category.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Windows;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.Model;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool.DataAccess
{
    public class BandwidthInfoRepository
    {
        /// <summary>
        /// Root of the tree, keyed by the category part of ModelCategory; filled only during
        /// construction.
        /// </summary>
        Dictionary<string, BandwidthInfo> cameraGroupList;

        // Load bandwidth information from SQLite database
        public BandwidthInfoRepository(string bandWidthInfoDB)
        {
            cameraGroupList = new Dictionary<string, BandwidthInfo>();
            // The dictionary must exist before loading, because AddBandwidthInfo writes into it
            // for every accepted row.
            LoadBandwidthInfo(bandWidthInfoDB);
        }

        /// <summary>
        /// Read bandwidth information from file(SQLite) and save read data in this object
        /// </summary>
        private void LoadBandwidthInfo(string bandWidthInfoDB)
        {
            // Any exception ends the load and reaches the caller as an ApplicationException that
            // names the database.
            try
            {
                // The file name is appended to the |DataDirectory| placeholder, so the argument
                // names a file inside the application's data directory.
                SQLiteConnection connection = new SQLiteConnection("Data Source=|DataDirectory|" + bandWidthInfoDB);

                connection.Open();

                SQLiteCommand enumCommand = new SQLiteCommand(connection);

                enumCommand.CommandText = "SELECT * FROM tblBandWidth";
                SQLiteDataReader dataReader = enumCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // Columns are looked up by name, so column order in tblBandWidth does not
                    // matter; a missing column or a value of the wrong type throws and aborts the
                    // whole load.
                    string modelCategory = dataReader.GetString(dataReader.GetOrdinal("ModelCategory"));
                    dataReader.GetString(dataReader.GetOrdinal("Movement"));
                    string codecString = dataReader.GetString(dataReader.GetOrdinal("CODEC"));
                    dataReader.GetString(dataReader.GetOrdinal("BitrateControl"));
                    string maxBitrateString = dataReader.GetString(dataReader.GetOrdinal("TargetBitrate"));
                    string resolutionString = dataReader.GetString(dataReader.GetOrdinal("Resolution"));
                    int frameRate = dataReader.GetInt32(dataReader.GetOrdinal("FrameRate"));
                    // The five float columns are the per-quality bandwidth figures, passed
                    // unchanged into the frame-rate leaf.
                    float best = dataReader.GetFloat(dataReader.GetOrdinal("Best"));
                    float comp5 = dataReader.GetFloat(dataReader.GetOrdinal("Comp5"));
                    float comp10 = dataReader.GetFloat(dataReader.GetOrdinal("Comp10"));
                    float comp15 = dataReader.GetFloat(dataReader.GetOrdinal("Comp15"));
                    float worst = dataReader.GetFloat(dataReader.GetOrdinal("Worst"));

                    // ModelCategory holds a category and a complexity joined by one underscore,
                    // e.g. "DOME_MID" gives category "DOME" and complexity MEDIUM; rows without
                    // exactly one underscore are skipped silently.
                    string[] modelInfos = modelCategory.Split('_');
                    string categoryInTable = modelInfos[0];
                    if (modelInfos.Length == 2)
                    {
                        VideoComplexity complexity = VideoComplexityTypeConverter(modelInfos[1]);
                        VideoCodec codec = VideoCodecTypeConverter(codecString);
                        // Lowercasing first lets the trim below also handle "KBPS" or "Kbps".
                        maxBitrateString = maxBitrateString.ToLower();
                        // Trim strips the characters k, b, p and s from both ends, not the word as
                        // a unit: "3072Kbps" becomes "3072kbps", then "3072", then 3072.
                        int maxBitrate = Convert.ToInt32(maxBitrateString.Trim(new char[] { 'k', 'b', 'p', 's' }));
                        VideoResolution resolution = VideoResolutionTypeConverter(resolutionString);

                        AddBandwidthInfo(categoryInTable, complexity, codec, maxBitrate, resolution,frameRate, best, comp5, comp10, comp15, worst);
                    }
                }
                dataReader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException, so the real cause (missing
                // file, bad column, unparsable number) stays visible.
                throw new ApplicationException("Cannot load " + bandWidthInfoDB, ex);
            }
        }

        /// <summary>
        /// Maps the suffix after the underscore by exact, case-sensitive match, turning "MID" into
        /// MEDIUM; any unrecognised suffix also falls back to LOW rather than failing.
        /// </summary>
        private static VideoComplexity VideoComplexityTypeConverter(string complexity)
        {
            if (complexity == "HIGH")
            {
                return VideoComplexity.HIGH;
            }
            else if (complexity == "MID")
            {
                return VideoComplexity.MEDIUM;
            }
            else if (complexity == "LOW")
            {
                return VideoComplexity.LOW;
            }
            return VideoComplexity.LOW;
        }

        /// <summary>
        /// Accepts two spellings each for MJPEG and MPEG-4; anything else, including a different
        /// case such as "h.264", yields UNKNOWN, and the row is still stored under that codec.
        /// </summary>
        private static VideoCodec VideoCodecTypeConverter(string codec)
        {
            if (codec == "H.264")
            {
                return VideoCodec.H264;
            }
            else if (codec == "MJPEG" || codec == "MJPG")
            {
                return VideoCodec.MJPEG;
            }
            else if (codec == "MPEG-4" || codec == "MPEG4")
            {
                return VideoCodec.MPEG4;
            }
            else
            {
                return VideoCodec.UNKNOWN;
            }
        }

        /// <summary>
        /// Splitting on x, X and ( lets text like "1920x1080(FHD)" yield width 1920 and height
        /// 1080, with anything after the height ignored. A string without a separator makes vRes[1]
        /// throw, which aborts the load.
        /// </summary>
        private static VideoResolution VideoResolutionTypeConverter(string res)        
        { 
            VideoResolution resolution;

            string[] vRes = res.Split(new char[] { 'x', 'X', '(' });
            resolution.width = Convert.ToInt32(vRes[0]);
            resolution.height = Convert.ToInt32(vRes[1]);

            return resolution;
        }

        /// <summary>
        /// Walks the five levels with get-or-create lookups, so rows sharing a prefix share nodes,
        /// and a new resolution node gets its CBR limits in the VideoResolutionInfo constructor.
        /// Only the leaf carries data: when two rows reach the same category, complexity, codec,
        /// resolution and frame rate, the first one read is kept and later ones are ignored.
        /// </summary>
        private void AddBandwidthInfo(string category, VideoComplexity complexity, VideoCodec codec, int maxBitrate,
            VideoResolution resolution, int FrameRate, float Best, float Comp5, float Comp10, float Comp15, float Worst)
        {
            BandwidthInfo bandwidthInfo;

            if (!this.cameraGroupList.TryGetValue(category, out bandwidthInfo))
            {
                bandwidthInfo = new BandwidthInfo(category);
                this.cameraGroupList.Add(category, bandwidthInfo);
            }

            VideoComplexityInfo complexityInfo;
            if (!bandwidthInfo.ComplexList.TryGetValue(complexity, out complexityInfo))
            {
                complexityInfo = new VideoComplexityInfo(complexity);
                bandwidthInfo.ComplexList.Add(complexity, complexityInfo);
            }

            VideoCodecInfo codecInfo;
            if (!complexityInfo.CodecList.TryGetValue(codec, out codecInfo))
            {
                codecInfo = new VideoCodecInfo(codec);
                complexityInfo.CodecList.Add(codec, codecInfo);
            }

            VideoResolutionInfo resolutionInfo;
            if (!codecInfo.ResolutionList.TryGetValue(resolution, out resolutionInfo))
            {
                resolutionInfo = new VideoResolutionInfo(resolution);
                codecInfo.ResolutionList.Add(resolution, resolutionInfo);
            }

            VideoFrameRateInfo frameRateInfo;
            if (!resolutionInfo.FrameRateList.TryGetValue(FrameRate, out frameRateInfo))
            {
                frameRateInfo = new VideoFrameRateInfo(FrameRate, maxBitrate, Best, Comp5, Comp10, Comp15, Worst);
                resolutionInfo.FrameRateList.Add(FrameRate, frameRateInfo);
            }
        }

        /// <summary>
        /// TryGetValue leaves c at its default when the category was never loaded, so callers
        /// receive that value instead of an exception and must check it.
        /// </summary>
        public BandwidthInfo GetBandwidthInfo(string category)
        {
            BandwidthInfo c;
            cameraGroupList.TryGetValue(category, out c);
            return c;
        }
    }
}
