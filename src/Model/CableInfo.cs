/*
 * Describes a cable's type, bandwidth and top speed, built through a factory that turns a text
 * cable type into the CableType enum.
 */
namespace NetworkDesignTool.Model
{
    public class CableInfo
    {
        public string CableName { get; set; }

        public CableType CableType { get; set; }

        public int BandwidthMHz { get; set; }

        public int MaxSpeedMbps { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// With the constructor protected, code outside subclasses must create instances here, and
        /// the cableType text always passes through CableTypeConverter.
        /// </summary>
        public static CableInfo CreateNewCableInfo(string cableName, string cableType, int bandwidth, int maxSpeed, string description)
        {
            return new CableInfo()
            {
                CableName = cableName,
                CableType = CableTypeConverter(cableType),
                BandwidthMHz = bandwidth,
                MaxSpeedMbps = maxSpeed,
                Description = description
            };
        }

        protected CableInfo()
        {
        }

        /// <summary>
        /// Matches exactly and case-sensitively: "UTP" yields CableType.UTP, while "utp", null or
        /// any other text yields CableType.Unknown.
        /// </summary>
        private static CableType CableTypeConverter(string cableType)
        {
            if (cableType == "UTP")
            {
                return CableType.UTP;
            }
            else
            {
                return CableType.Unknown;
            }
        }
    }
}
