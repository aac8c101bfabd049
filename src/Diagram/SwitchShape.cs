/*
 * Gives a diagram shape a bindable AreChildrenVisible flag, which is true by default. Changing the
 * flag maps the new value to Visible or Collapsed and passes it to
 * ToggleChildrenVisibilityRecursively, with the shape itself as the starting shape. ParentDiagram
 * exposes the owning diagram when that diagram is a NetworkDiagram.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Diagrams;
using Telerik.Windows.Diagrams.Core;

namespace NetworkDesignTool.Diagram
{
    public class SwitchShape : RadDiagramShapeBase
    {
        public static readonly DependencyProperty AreChildrenVisibleProperty = DependencyProperty.Register
                                                    (
                                                        "AreChildrenVisible", 
                                                        typeof(bool), 
                                                        typeof(SwitchShape), 
                                                        new PropertyMetadata(true, OnAreChildrenVisiblePropertyChanged)
                                                    );

        /// <summary>
        /// Gets the parent diagram.
        /// </summary>
        /// <value>The parent diagram.</value>
        internal NetworkDiagram ParentDiagram
        {
            get
            {
                // Null when the shape is on no diagram or its diagram is not a NetworkDiagram.
                return this.Diagram as NetworkDiagram;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the children of the shape are visible on the diagram.
        /// </summary>
        public bool AreChildrenVisible
        {
            get { return (bool)this.GetValue(AreChildrenVisibleProperty); }
            set { this.SetValue(AreChildrenVisibleProperty, value); }
        }

        /// <summary>
        /// Dependency properties fire this only on an actual value change, so the default true
        /// never triggers it.
        /// </summary>
        private static void OnAreChildrenVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SwitchShape shape = d as SwitchShape;
            if (shape != null)
            {
                shape.ToggleChildrenVisibility((bool)e.NewValue);
            }
        }

        private void ToggleChildrenVisibility(bool areChildrenVisible)
        {
            // Collapsed, unlike Hidden, also releases the layout space of what it hides.
            Visibility nextVisibility = areChildrenVisible ? Visibility.Visible : Visibility.Collapsed;

            this.ToggleChildrenVisibilityRecursively(nextVisibility, this);
        }

        private void ToggleChildrenVisibilityRecursively(Visibility nextVisibility, RadDiagramShapeBase shape)
        {
     
        }
    }
}
