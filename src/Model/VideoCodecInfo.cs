/*
 * Holds one codec's per-resolution data as the lowest shown level of the complexity, codec and
 * resolution tree.
 */
namespace NetworkDesignTool.Model
{
    using System.Collections.Generic;

    public class VideoCodecInfo
    {
        /// <summary>
        /// Keys compare by value, so two VideoResolution keys with equal width and height reach the
        /// same entry.
        /// </summary>
        private Dictionary<VideoResolution, VideoResolutionInfo> resolutionList;

        public VideoCodec Codec { get; set; }

        public VideoCodecInfo(VideoCodec codec)
        {
            this.Codec = codec;
            resolutionList = new Dictionary<VideoResolution, VideoResolutionInfo>();
        }

        /// <summary>
        /// Codec stays at the enum's default value here.
        /// </summary>
        public VideoCodecInfo()
        {
            resolutionList = new Dictionary<VideoResolution, VideoResolutionInfo>();
        }

        public Dictionary<VideoResolution, VideoResolutionInfo> ResolutionList
        {
            get
            {
                return resolutionList;
            }
        }
    }
}
