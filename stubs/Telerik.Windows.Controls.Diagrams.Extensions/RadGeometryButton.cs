// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.Extensions.RadGeometryButton.
namespace Telerik.Windows.Controls.Diagrams.Extensions
{
    using System.Windows.Controls;

    /// <summary>
    /// A button.
    /// </summary>
    public partial class RadGeometryButton : Button
    {
    }
}
