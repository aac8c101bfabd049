// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.RadDiagramItem.
namespace Telerik.Windows.Controls.Diagrams
{
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows.Diagrams.Core;

    /// <summary>
    /// Base of the shapes and connections a diagram makes for its items.
    /// </summary>
    public partial class RadDiagramItem : ContentControl, IContainerChild
    {
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected",
            typeof(bool),
            typeof(RadDiagramItem),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, OnIsSelectedPropertyChanged));

        public bool IsSelected
        {
            get { return (bool)this.GetValue(IsSelectedProperty); }
            set { this.SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// The diagram showing this item; null once it is taken off.
        /// </summary>
        public RadDiagram Diagram { get; internal set; }

        protected virtual void OnIsSelectedChanged(bool oldValue, bool newValue)
        {
        }

        private static void OnIsSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RadDiagramItem item = (RadDiagramItem)d;
            item.OnIsSelectedChanged((bool)e.OldValue, (bool)e.NewValue);
            if (item.Diagram != null)
            {
                item.Diagram.OnSelectionChanged();
            }
        }
    }
}
