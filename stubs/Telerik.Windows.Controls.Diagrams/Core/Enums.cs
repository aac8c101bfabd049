// Stand-in for Telerik UI for WPF: the diagram enumerations of Telerik.Windows.Diagrams.Core.
namespace Telerik.Windows.Diagrams.Core
{
    /// <summary>
    /// What a left-button drag on the diagram does.
    /// </summary>
    public enum MouseTool
    {
        PointerTool = 0,
        ConnectorTool = 1,
        PanTool = 2,
        TextTool
    }

    /// <summary>
    /// The mark drawn at an end of a connection.
    /// </summary>
    public enum CapType
    {
        None,
        Arrow5
    }

    /// <summary>
    /// Where a connection end being dragged was let go: on a shape (Attaching) or on no shape (Detached).
    /// </summary>
    public enum ManipulationStatus
    {
        Detached,
        Attaching
    }
}
