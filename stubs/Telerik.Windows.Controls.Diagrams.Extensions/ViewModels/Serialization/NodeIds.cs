// Stand-in for Telerik UI for WPF: node ids kept while copying and pasting (ViewModels.Serialization).
namespace Telerik.Windows.Controls.Diagrams.Extensions.ViewModels.Serialization
{
    using System.Collections.Generic;

    /// <summary>
    /// A copied node keeps the id it was written with, so the links copied with it can name it; a pasted
    /// node gets a new id, and the links pasted with it are pointed at that. An unknown node or id
    /// gives the empty string.
    /// </summary>
    internal sealed class NodeIds
    {
        private readonly Dictionary<object, string> copied = new Dictionary<object, string>();
        private readonly Dictionary<string, string> pasted = new Dictionary<string, string>();

        public string Copied(object node, string id)
        {
            this.copied[node] = id;
            return id;
        }

        public string OfCopied(object node)
        {
            string id;
            return node != null && this.copied.TryGetValue(node, out id) ? id : string.Empty;
        }

        public string Pasted(string copiedId, string id)
        {
            this.pasted[copiedId] = id;
            return id;
        }

        public string OfPasted(string copiedId)
        {
            string id;
            return this.pasted.TryGetValue(copiedId, out id) ? id : string.Empty;
        }
    }
}
