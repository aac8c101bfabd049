// Stand-in for Telerik UI for WPF: the container generator of RadDiagram.
namespace Telerik.Windows.Controls.Diagrams
{
    using System.Collections.Generic;
    using System.Linq;
    using Telerik.Windows.Diagrams.Core;

    /// <summary>
    /// Which shape or connection shows which item of the graph source.
    /// </summary>
    public partial class DiagramContainerGenerator
    {
        internal readonly Dictionary<object, IContainerChild> Containers = new Dictionary<object, IContainerChild>();

        /// <summary>
        /// Null for an item the diagram does not show.
        /// </summary>
        public IContainerChild ContainerFromItem(object item)
        {
            IContainerChild container;
            return item != null && this.Containers.TryGetValue(item, out container) ? container : null;
        }

        public object ItemFromContainer(IContainerChild container)
        {
            return this.Containers.FirstOrDefault(pair => pair.Value == container).Key;
        }
    }
}
