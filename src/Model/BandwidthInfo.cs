/*
 * Roots a nested lookup tree for one camera group: complexity maps to VideoComplexityInfo, then
 * codec to VideoCodecInfo, then resolution to VideoResolutionInfo.
 */
namespace NetworkDesignTool.Model
{
    using System.Collections.Generic;

    public class BandwidthInfo
    {
        /// <summary>
        /// Allocated by both constructors and never reassigned, so ComplexList never returns null.
        /// </summary>
        private Dictionary<VideoComplexity, VideoComplexityInfo> complexList;

        public string CameraGroupName { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="groupName">Camera Group Name</param>
        public BandwidthInfo(string groupName)
        {
            this.CameraGroupName = groupName;
            complexList = new Dictionary<VideoComplexity, VideoComplexityInfo>();
        }

        public BandwidthInfo()
        {
            // Parameterless construction gets the placeholder name "Unknown" rather than null.
            this.CameraGroupName = "Unknown";
            complexList = new Dictionary<VideoComplexity, VideoComplexityInfo>();
        }

        /// <summary>
        /// Hands out the live dictionary, so callers fill this tree by adding entries directly.
        /// </summary>
        public Dictionary<VideoComplexity, VideoComplexityInfo> ComplexList
        {
            get
            {
                return complexList;
            }
        }
    }
}
