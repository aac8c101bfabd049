// Stand-in for Telerik UI for WPF: namespaces that src imports without using a type from them.
namespace Telerik.Windows.Controls.FieldList
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Telerik.Windows.Controls.TreeView
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Telerik.Windows.DragDrop.Behaviors
{
    internal static class NamespacePlaceholder
    {
    }
}
