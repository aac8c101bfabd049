/*
 * Holds the codec level of the bandwidth tree for one video complexity, mapping each VideoCodec to
 * its VideoCodecInfo.
 */
namespace NetworkDesignTool.Model
{
    using System.Collections.Generic;

    public class VideoComplexityInfo
    {
        /// <summary>
        /// Allocated in both constructors and exposed by reference through CodecList, so callers
        /// add entries directly.
        /// </summary>
        private Dictionary<VideoCodec, VideoCodecInfo> codecList;

        public VideoComplexity Complexity { get; set; }

        public VideoComplexityInfo(VideoComplexity complexity)
        {
            this.Complexity = complexity;
            codecList = new Dictionary<VideoCodec, VideoCodecInfo>();
        }

        /// <summary>
        /// Complexity stays at the enum's default value.
        /// </summary>
        public VideoComplexityInfo()
        {
            codecList = new Dictionary<VideoCodec, VideoCodecInfo>();
        }

        public Dictionary<VideoCodec, VideoCodecInfo> CodecList
        {
            get
            {
                return codecList;
            }
        }
    }
}
