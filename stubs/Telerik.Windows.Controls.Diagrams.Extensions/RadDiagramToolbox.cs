// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.Extensions.RadDiagramToolbox and RadDiagramToolboxItem.
namespace Telerik.Windows.Controls.Diagrams.Extensions
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// A list of items to drag onto a diagram; each item is shown in a RadDiagramToolboxItem.
    /// </summary>
    public partial class RadDiagramToolbox : ItemsControl
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new RadDiagramToolboxItem();
        }
    }

    /// <summary>
    /// One entry of a RadDiagramToolbox; its content is the item.
    /// </summary>
    public partial class RadDiagramToolboxItem : ContentControl
    {
    }
}
