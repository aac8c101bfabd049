// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.Extensions.ViewModels.ObservableGraphSourceBase.
namespace Telerik.Windows.Controls.Diagrams.Extensions.ViewModels
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Telerik.Windows.Diagrams.Core;

    /// <summary>
    /// The nodes and links a diagram shows, as observable collections; the diagram adds and removes
    /// through the overridable AddNode, RemoveItem, AddLink and RemoveLink, and asks CreateNode and
    /// CreateLink for the items the user draws.
    /// </summary>
    public abstract partial class ObservableGraphSourceBase<TNode, TLink> : IObservableGraphSource
        where TNode : NodeViewModelBase
        where TLink : LinkViewModelBase<TNode>
    {
        private readonly ObservableCollection<TNode> internalItems = new ObservableCollection<TNode>();
        private readonly ObservableCollection<TLink> internalLinks = new ObservableCollection<TLink>();

        public ObservableCollection<TNode> InternalItems
        {
            get { return this.internalItems; }
        }

        public ObservableCollection<TLink> InternalLinks
        {
            get { return this.internalLinks; }
        }

        IEnumerable IObservableGraphSource.Items
        {
            get { return this.internalItems; }
        }

        IEnumerable<ILink> IObservableGraphSource.Links
        {
            get { return this.internalLinks; }
        }

        public virtual void AddNode(TNode node)
        {
            this.internalItems.Add(node);
        }

        public virtual bool RemoveItem(TNode node)
        {
            return this.internalItems.Remove(node);
        }

        public virtual void AddLink(TLink link)
        {
            this.internalLinks.Add(link);
        }

        public virtual bool RemoveLink(TLink link)
        {
            return this.internalLinks.Remove(link);
        }

        /// <summary>
        /// A new node for a shape the user drew, e.g. with the text tool.
        /// </summary>
        public abstract object CreateNode(IShape shape);

        /// <summary>
        /// A new link for a connection the user drew between two nodes.
        /// </summary>
        public abstract ILink CreateLink(object source, object target);

        /// <summary>
        /// Takes out every link and node, without the Remove overrides.
        /// </summary>
        public void Clear()
        {
            this.internalLinks.Clear();
            this.internalItems.Clear();
        }

        void IObservableGraphSource.AddNode(object node)
        {
            this.AddNode((TNode)node);
        }

        bool IObservableGraphSource.RemoveNode(object node)
        {
            return this.RemoveItem((TNode)node);
        }

        void IObservableGraphSource.AddLink(ILink link)
        {
            this.AddLink((TLink)link);
        }

        bool IObservableGraphSource.RemoveLink(ILink link)
        {
            return this.RemoveLink((TLink)link);
        }
    }
}
