// Stand-in for Telerik UI for WPF: Telerik.Windows.Diagrams.Core.SerializationInfo.
namespace Telerik.Windows.Diagrams.Core
{
    using System.Collections.Generic;

    /// <summary>
    /// Named values of one serialized node or link; a name never set reads as null.
    /// </summary>
    public class SerializationInfo
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string key]
        {
            get
            {
                object value;
                this.values.TryGetValue(key, out value);
                return value;
            }

            set { this.values[key] = value; }
        }

        internal SerializationInfo Clone()
        {
            SerializationInfo clone = new SerializationInfo();
            foreach (KeyValuePair<string, object> pair in this.values)
            {
                clone.values.Add(pair.Key, pair.Value);
            }

            return clone;
        }
    }
}
