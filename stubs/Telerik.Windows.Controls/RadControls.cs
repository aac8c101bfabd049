// Stand-in for Telerik UI for WPF: the simple Telerik.Windows.Controls controls, each the WPF control it extends.
namespace Telerik.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class RadButton : Button
    {
    }

    public partial class RadComboBox : ComboBox
    {
    }

    /// <summary>
    /// A list box whose item containers are RadListBoxItems.
    /// </summary>
    public partial class RadListBox : ListBox
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new RadListBoxItem();
        }
    }

    public partial class RadListBoxItem : ListBoxItem
    {
    }

    public partial class RadTreeView : System.Windows.Controls.TreeView
    {
        /// <summary>
        /// Collapses every generated item, at every level.
        /// </summary>
        public void CollapseAll()
        {
            Collapse(this);
        }

        private static void Collapse(ItemsControl parent)
        {
            foreach (object item in parent.Items)
            {
                TreeViewItem container = parent.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if (container != null)
                {
                    Collapse(container);
                    container.IsExpanded = false;
                }
            }
        }
    }

    public partial class RadColorEditor : Control
    {
    }
}
