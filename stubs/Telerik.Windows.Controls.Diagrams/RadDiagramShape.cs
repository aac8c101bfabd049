// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.RadDiagramShape and RadDiagramTextShape.
namespace Telerik.Windows.Controls
{
    using Telerik.Windows.Controls.Diagrams;

    /// <summary>
    /// The shape a diagram shows a node in.
    /// </summary>
    public partial class RadDiagramShape : RadDiagramShapeBase
    {
    }

    /// <summary>
    /// The shape of a text node, made by the text tool.
    /// </summary>
    public partial class RadDiagramTextShape : RadDiagramShapeBase
    {
    }
}
