// Stand-in for Telerik UI for WPF: Telerik.Windows.Documents.UI.PrintMode.
namespace Telerik.Windows.Documents.UI
{
    /// <summary>
    /// Native printing goes through WPF's print dialog.
    /// </summary>
    public enum PrintMode
    {
        Native,
    }
}
