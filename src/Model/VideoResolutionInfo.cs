/*
 * Describes one video resolution: a table of bandwidth data keyed by frame rate, plus a CBR
 * bitrate range and default picked from a fixed list of exact width and height pairs. The
 * resolution constructor sets the range; the parameterless one leaves Resolution, the range and
 * the default at their zero values.
 */
using System.Collections.Generic;

namespace NetworkDesignTool.Model
{
    internal class AvailableTemplates
    {
        public AvailableTemplates()
        {
        }
    }

    /// <summary>
    /// Frame rate table and CBR limits of one video resolution
    /// </summary>
    public class VideoResolutionInfo
    {
        public VideoResolution Resolution;
        public BitrateRange CBRRange;
        public int DefaultCBRKbps;

        private Dictionary<int, VideoFrameRateInfo> frameRateList;

        public VideoResolutionInfo(VideoResolution resolution)
        {
            Resolution = resolution;
            SetCBRRange(resolution);
            frameRateList = new Dictionary<int, VideoFrameRateInfo>();
        }

        public VideoResolutionInfo()
        {
            frameRateList = new Dictionary<int, VideoFrameRateInfo>();
        }

        /// <summary>
        /// Returns the live dictionary; BandwidthInfoRepository adds frame-rate entries straight
        /// into it.
        /// </summary>
        public Dictionary<int, VideoFrameRateInfo> FrameRateList
        {
            get
            {
                return frameRateList;
            }
        }

        /// <summary>
        /// Matching is exact on both dimensions, so an unlisted resolution such as 1920x1088 leaves
        /// CBRRange and DefaultCBRKbps at zero. Example: 1280x720 gives min 1024, max 10240 and
        /// default 2560.
        /// </summary>
        private void SetCBRRange(VideoResolution resolution)
        {
            int w = resolution.width;
            int h = resolution.height;

            if ((w == 2048 && h == 1536) || (w == 1600 && h == 1200))
            {
                ApplyCBRRange(2048, 6144, 3072);
            }
            else if (w == 1920 && h == 1080)
            {
                ApplyCBRRange(2048, 15360, 2560);
            }
            else if (w == 1280 && h == 1024)
            {
                ApplyCBRRange(2048, 6144, 2560);
            }
            else if ((w == 1280 && h == 720) || (w == 1024 && h == 768))
            {
                ApplyCBRRange(1024, 10240, 2560);
            }
            else if ((w == 800 && (h == 600 || h == 450))
                || (w == 704 && (h == 576 || h == 480))
                || (w == 640 && (h == 480 || h == 360)))
            {
                ApplyCBRRange(512, 5120, 1024);
            }
            else if ((w == 352 && (h == 288 || h == 240))
                || (w == 320 && (h == 240 || h == 180)))
            {
                ApplyCBRRange(64, 2048, 512);
            }
            else if (w == 160 && h == 120)
            {
                ApplyCBRRange(32, 1024, 256);
            }
        }

        private void ApplyCBRRange(int min, int max, int defaultKbps)
        {
            CBRRange.min = min;
            CBRRange.max = max;
            DefaultCBRKbps = defaultKbps;
        }
    }
}
