/*
 * Abstract base for device catalogs that keeps configuration rows by index and device details by
 * model name; a subclass fills both in LoadInfo, and callers look models up through GetInfo.
 */
using System.Collections.Generic;
using NetworkDesignTool.Common;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.Model;
using NetworkDesignTool.Lang;

namespace NetworkDesignTool.DataAccess
{
    public abstract class DeviceRepository
    {
        #region Properties

        /// <summary>
        /// Maps a configuration index to its row; subclasses fill it before resolving per-model
        /// selections against it.
        /// </summary>
        protected Dictionary<int, DBRepository> configList;

        protected Dictionary<string, BaseItemInfo> infoList;

        #endregion

        #region Constructor & Destructor

        public DeviceRepository()
        {
            this.configList = new Dictionary<int, DBRepository>();
            this.infoList = new Dictionary<string, BaseItemInfo>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns null for a model that was not loaded; a null modelName throws
        /// ArgumentNullException from the dictionary.
        /// </summary>
        public BaseItemInfo GetInfo(string modelName)
        {
            BaseItemInfo info;
            infoList.TryGetValue(modelName, out info);

            return info;
        }

        #endregion

        #region Abstract methods

        /// <summary>
        /// Load device information from a DB
        /// </summary>
        /// <param name="infoDB">Name of DB</param>
        public abstract void LoadInfo(string infoDB);

        #endregion
    }
}
