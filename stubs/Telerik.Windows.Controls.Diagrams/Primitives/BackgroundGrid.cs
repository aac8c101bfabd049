// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.Primitives.BackgroundGrid.
namespace Telerik.Windows.Controls.Diagrams.Primitives
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// The brush of the grid lines a diagram draws behind its items.
    /// </summary>
    public static partial class BackgroundGrid
    {
        public static readonly DependencyProperty LineStrokeProperty = DependencyProperty.RegisterAttached(
            "LineStroke", typeof(Brush), typeof(BackgroundGrid), new FrameworkPropertyMetadata(Brushes.Gainsboro, FrameworkPropertyMetadataOptions.AffectsRender));

        public static Brush GetLineStroke(DependencyObject element)
        {
            return (Brush)element.GetValue(LineStrokeProperty);
        }

        public static void SetLineStroke(DependencyObject element, Brush value)
        {
            element.SetValue(LineStrokeProperty, value);
        }
    }
}
