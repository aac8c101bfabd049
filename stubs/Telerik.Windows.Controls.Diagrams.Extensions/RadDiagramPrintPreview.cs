// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.Extensions.RadDiagramPrintPreview.
namespace Telerik.Windows.Controls.Diagrams.Extensions
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Shows the whole of a diagram with a Print button, which prints it through the print dialog on one
    /// page, shrunk to fit.
    /// </summary>
    public partial class RadDiagramPrintPreview : ContentControl
    {
        private RadDiagram diagram;

        public RadDiagram Diagram
        {
            get
            {
                return this.diagram;
            }

            set
            {
                this.diagram = value;
                Button print = new Button { Content = "Print", Margin = new Thickness(4), Padding = new Thickness(12, 2, 12, 2), HorizontalAlignment = HorizontalAlignment.Left };
                print.Click += (s, e) => this.Print();
                DockPanel.SetDock(print, Dock.Top);
                DockPanel panel = new DockPanel();
                panel.Children.Add(print);
                panel.Children.Add(new Image { Source = new DrawingImage(value.CreateContentDrawing()), Margin = new Thickness(8) });
                this.Content = panel;
            }
        }

        private void Print()
        {
            PrintDialog dialog = new PrintDialog();
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            Drawing drawing = this.diagram.CreateContentDrawing();
            double scale = Math.Min(1, Math.Min(dialog.PrintableAreaWidth / drawing.Bounds.Width, dialog.PrintableAreaHeight / drawing.Bounds.Height));
            DrawingVisual page = new DrawingVisual();
            using (DrawingContext context = page.RenderOpen())
            {
                context.PushTransform(new ScaleTransform(scale, scale));
                context.DrawDrawing(drawing);
            }

            dialog.PrintVisual(page, "Diagram");
        }
    }
}
