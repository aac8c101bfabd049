/*
 * Holds one device's bandwidth figure in Mbps, labelled with a bandwidth type, as a plain settable
 * record.
 */
namespace NetworkDesignTool.Model
{
    public class BandwidthStatistics
    {
        public string DeviceName { get; set; }
        public string BandwidthType { get; set; }
        public double BandwidthMbps { get; set; }
        #region Constructor & Destructor

        public BandwidthStatistics()
        {
        }

        #endregion
    }
}
