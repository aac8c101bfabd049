namespace NetworkDesignTool.DataAccess
{
    using System.Data.SQLite;
    using NetworkDesignTool.Model;

    public class CableInfoRepository
    {
    }
}
