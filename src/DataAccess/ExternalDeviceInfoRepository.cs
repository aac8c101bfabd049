/*
 * Holds external device models added one at a time through AddExternalDeviceInfo instead of from a
 * database. LoadInfo does nothing, and every filter name returns the same fundamental filter
 * dictionary.
 */
using NetworkDesignTool.Model;

namespace NetworkDesignTool.DataAccess
{
    public class ExternalDeviceInfoRepository : DeviceRepository
    {
        public FilterDictionary FundamentalFilterDictionary { get; private set; }

        public ExternalDeviceInfoRepository()
        {
            FundamentalFilterDictionary = new FilterDictionary();
        }

        public override void LoadInfo(string infoDB)
        {

        }

        public FilterDictionary GetFilterDictionary(string filter)
        {
            return FundamentalFilterDictionary;
        }

        public void AddExternalDeviceInfo(string modelName, ExternalDeviceInfo info)
        {
            infoList.Add(modelName, info);
        }
    }
}
