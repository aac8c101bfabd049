/*
 * Groups distinct string values under string keys, building each set on first use of its key.
 * Filters exposes the live dictionary itself, so callers see and can change the same sets.
 */
using System.Collections.Generic;

namespace NetworkDesignTool.DataAccess
{
    public class FilterDictionary
    {
        Dictionary<string, HashSet<string>> filterList = new Dictionary<string, HashSet<string>>();

        public Dictionary<string, HashSet<string>> Filters
        {
            get { return filterList; }
        }

        /// <summary>
        /// A new key gets a fresh set holding the value. The later Add then does nothing, because a
        /// HashSet ignores duplicates. Repeated values for a key are stored once.
        /// </summary>
        public void AddItem(string key, string value)
        {
            HashSet<string> valueList;
            if (!filterList.TryGetValue(key, out valueList))
            {
                valueList = new HashSet<string>();
                valueList.Add(value);
                filterList.Add(key, valueList);
            }
            valueList.Add(value);
        }
    }
}
