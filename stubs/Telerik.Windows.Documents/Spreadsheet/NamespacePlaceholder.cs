// Stand-in for Telerik UI for WPF: src imports Telerik.Windows.Documents.Spreadsheet.Model but uses none of its types.
namespace Telerik.Windows.Documents.Spreadsheet.Model
{
    internal static class NamespacePlaceholder
    {
    }
}
