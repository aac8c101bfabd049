// Stand-in for Telerik UI for WPF: Telerik.Windows.Diagrams.Core.DiagramConstants.
namespace Telerik.Windows.Diagrams.Core
{
    /// <summary>
    /// Settings shared by every diagram of the process.
    /// </summary>
    public static partial class DiagramConstants
    {
        public static double MinimumZoom { get; set; } = 0.5;
    }
}
