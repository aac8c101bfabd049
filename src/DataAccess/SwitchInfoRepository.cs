/*
 * Holds switch models that are added in code rather than read from a database. Each model's port
 * count is recorded under the Port Number key of one shared filter dictionary, and
 * GetFilterDictionary returns that dictionary for any filter argument.
 */
using NetworkDesignTool.Model;
using NetworkDesignTool.Common;

namespace NetworkDesignTool.DataAccess
{
    public class SwitchInfoRepository : DeviceRepository
    {
        public FilterDictionary FundamentalFilterDictionary { get; private set; }

        public SwitchInfoRepository()
        {
            FundamentalFilterDictionary = new FilterDictionary();
        }

        public FilterDictionary GetFilterDictionary(string filter)
        {
            return FundamentalFilterDictionary;
        }

        public void AddSwitchInfo(string modelName, SwitchInfo info)
        {
            infoList.Add(modelName, info);            
            FundamentalFilterDictionary.AddItem("Port Number", info.PortNum.ToString());
        }

        public override void LoadInfo(string infoDB)
        {
        }
    }
}
