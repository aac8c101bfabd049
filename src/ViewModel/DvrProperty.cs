/*
 * DVR device property whose initialization adds a single EthernetPort, so at most one link can be
 * made through AddConnection.
 */
namespace NetworkDesignTool.ViewModel
{
    using NetworkDesignTool.Model;

    public class DvrProperty : DeviceProperty
    {
        public override void Initialize(BaseItemInfo itemInfo)
        {
            ports.Add(new EthernetPort(1, 100, false));
        }
    }
}
