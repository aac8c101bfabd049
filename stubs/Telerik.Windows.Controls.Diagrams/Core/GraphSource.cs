// Stand-in for Telerik UI for WPF: the diagram's item and graph-source interfaces (Telerik.Windows.Diagrams.Core).
namespace Telerik.Windows.Diagrams.Core
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A container the diagram makes for an item of its graph source.
    /// </summary>
    public interface IContainerChild
    {
    }

    /// <summary>
    /// The container of a node; Content is the node.
    /// </summary>
    public interface IShape : IContainerChild
    {
        object Content { get; }
    }

    /// <summary>
    /// The container of a link; Source is the shape it starts at.
    /// </summary>
    public interface IConnection : IContainerChild
    {
        IShape Source { get; }
    }

    /// <summary>
    /// A link of a graph source, between the nodes Source and Target.
    /// </summary>
    public interface ILink
    {
        object Source { get; }

        object Target { get; }
    }

    /// <summary>
    /// Nodes and links the diagram shows. Items and Links raise collection changes, which the diagram follows.
    /// </summary>
    public interface IObservableGraphSource
    {
        IEnumerable Items { get; }

        IEnumerable<ILink> Links { get; }

        void AddNode(object node);

        bool RemoveNode(object node);

        void AddLink(ILink link);

        bool RemoveLink(ILink link);

        object CreateNode(IShape shape);

        ILink CreateLink(object source, object target);
    }
}
