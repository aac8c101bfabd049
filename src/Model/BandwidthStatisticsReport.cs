/*
 * Holds a device name with its inbound and outbound bandwidth in Mbps as a plain settable record.
 */
namespace NetworkDesignTool.Model
{
    public class BandwidthStatisticsReport
    {
        public string DeviceName { get; set; }
        public double BandwidthInboundMbps { get; set; }
        public double BandwidthOutboundMbps { get; set; }
        #region Constructor & Destructor

        public BandwidthStatisticsReport()
        {
        }

        #endregion
    }
}
