// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.Extensions.ViewModels.SerializableGraphSourceBase.
namespace Telerik.Windows.Controls.Diagrams.Extensions.ViewModels
{
    using System;
    using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels.Serialization;
    using Telerik.Windows.Diagrams.Core;
    using Telerik.Windows.Diagrams.Core.Serialization;

    /// <summary>
    /// A graph source whose nodes and links can be copied and pasted. A node is written with an "Id" from
    /// GetNodeUniqueId and its "Position"; a link with the ids of its ends ("Source", "Target") and its
    /// "Position". Each paste gives its nodes new ids and points the links pasted with them at those.
    /// </summary>
    public abstract partial class SerializableGraphSourceBase<TNode, TLink> : ObservableGraphSourceBase<TNode, TLink>, ISerializableGraphSource
        where TNode : NodeViewModelBase
        where TLink : LinkViewModelBase<TNode>
    {
        private readonly NodeIds ids = new NodeIds();

        public abstract string GetNodeUniqueId(TNode node);

        public virtual void SerializeNode(TNode node, SerializationInfo info)
        {
            info["Id"] = this.ids.Copied(node, this.GetNodeUniqueId(node));
            info["Position"] = node.Position.ToInvariant();
        }

        public virtual void SerializeLink(TLink link, SerializationInfo info)
        {
            info["Source"] = this.ids.OfCopied(link.Source);
            info["Target"] = this.ids.OfCopied(link.Target);
            info["Position"] = link.Position.ToInvariant();
        }

        /// <summary>
        /// Gives the entry a new "Id" for the node the override makes; returns no node itself.
        /// </summary>
        public virtual TNode DeserializeNode(IShape shape, SerializationInfo info)
        {
            info["Id"] = this.ids.Pasted(Convert.ToString(info["Id"]), Guid.NewGuid().ToString());
            return null;
        }

        public abstract TLink DeserializeLink(IConnection connection, SerializationInfo info);

        void ISerializableGraphSource.SerializeNode(object node, SerializationInfo info)
        {
            this.SerializeNode((TNode)node, info);
        }

        void ISerializableGraphSource.SerializeLink(ILink link, SerializationInfo info)
        {
            this.SerializeLink((TLink)link, info);
        }

        object ISerializableGraphSource.DeserializeNode(IShape shape, SerializationInfo info)
        {
            return this.DeserializeNode(shape, info);
        }

        ILink ISerializableGraphSource.DeserializeLink(IConnection connection, SerializationInfo info)
        {
            info["Source"] = this.ids.OfPasted(Convert.ToString(info["Source"]));
            info["Target"] = this.ids.OfPasted(Convert.ToString(info["Target"]));
            return this.DeserializeLink(connection, info);
        }
    }
}
