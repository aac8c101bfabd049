/*
 * Holds one encoder configuration row: the index of its configuration type and its text value.
 */
using System.Data.SQLite;

using NetworkDesignTool.Model;

namespace NetworkDesignTool.DataAccess
{
    public class DBRepository
    {
        public int RContypeIdx { get; set; }
        public string Configuration { get; set; }

        public DBRepository(int contypeIdx, string configuration)
        {
            RContypeIdx = contypeIdx;
            Configuration = configuration;
        }
    }
}
