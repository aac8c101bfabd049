// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.RibbonView.ButtonSize.
namespace Telerik.Windows.Controls.RibbonView
{
    /// <summary>
    /// The size a ribbon button shows in.
    /// </summary>
    public enum ButtonSize
    {
        Small,
        Medium,
        Large,
    }
}
