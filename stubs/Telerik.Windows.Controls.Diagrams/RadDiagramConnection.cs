// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.RadDiagramConnection.
namespace Telerik.Windows.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using Telerik.Windows.Controls.Diagrams;
    using Telerik.Windows.Diagrams.Core;

    /// <summary>
    /// A straight line between the edges of its Source and Target shapes, with the chosen caps; its content
    /// (a label, if a style sets one) sits at the middle. A selected connection is highlighted.
    /// </summary>
    public partial class RadDiagramConnection : RadDiagramItem, IConnection
    {
        public static readonly DependencyProperty StrokeProperty = Register("Stroke", typeof(Brush), Brushes.Black);
        public static readonly DependencyProperty StrokeThicknessProperty = Register("StrokeThickness", typeof(double), 1.0);
        public static readonly DependencyProperty SourceCapTypeProperty = Register("SourceCapType", typeof(CapType), CapType.None);
        public static readonly DependencyProperty TargetCapTypeProperty = Register("TargetCapType", typeof(CapType), CapType.None);

        public Brush Stroke
        {
            get { return (Brush)this.GetValue(StrokeProperty); }
            set { this.SetValue(StrokeProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)this.GetValue(StrokeThicknessProperty); }
            set { this.SetValue(StrokeThicknessProperty, value); }
        }

        public CapType SourceCapType
        {
            get { return (CapType)this.GetValue(SourceCapTypeProperty); }
            set { this.SetValue(SourceCapTypeProperty, value); }
        }

        public CapType TargetCapType
        {
            get { return (CapType)this.GetValue(TargetCapTypeProperty); }
            set { this.SetValue(TargetCapTypeProperty, value); }
        }

        /// <summary>
        /// In this stub only the diagram sets Source and Target, from the link's ends. In Telerik,
        /// callers can set both publicly.
        /// </summary>
        public IShape Source { get; internal set; }

        public IShape Target { get; internal set; }

        /// <summary>
        /// Where the end without a target is while a new connection is being drawn.
        /// </summary>
        internal Point? FreeEnd { get; set; }

        internal void Refresh()
        {
            this.InvalidateVisual();
            this.InvalidateArrange();
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Point start, end;
            if (this.VisualChildrenCount > 0 && this.TryGetEnds(out start, out end))
            {
                UIElement child = (UIElement)this.GetVisualChild(0);
                Size size = child.DesiredSize;
                child.Arrange(new Rect(new Point((start.X + end.X - size.Width) / 2, (start.Y + end.Y - size.Height) / 2), size));
            }

            return arrangeBounds;
        }

        /// <summary>
        /// A wide transparent line under the visible one makes the connection easy to click.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            Point start, end;
            if (!this.TryGetEnds(out start, out end))
            {
                return;
            }

            drawingContext.DrawLine(new Pen(this.IsSelected ? Brushes.LightSkyBlue : Brushes.Transparent, this.StrokeThickness + 6), start, end);
            drawingContext.DrawLine(new Pen(this.Stroke, this.StrokeThickness), start, end);
            this.DrawCap(drawingContext, start, end, this.SourceCapType);
            this.DrawCap(drawingContext, end, start, this.TargetCapType);
        }

        private static DependencyProperty Register(string name, Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(RadDiagramConnection), new FrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.AffectsRender));
        }

        private static Point Center(Rect rect)
        {
            return new Point(rect.X + (rect.Width / 2), rect.Y + (rect.Height / 2));
        }

        /// <summary>
        /// The point where the line from the middle of the rectangle towards the given point leaves it.
        /// </summary>
        private static Point Edge(Rect rect, Point toward)
        {
            Point center = Center(rect);
            Vector direction = toward - center;
            double scale = Math.Min(
                direction.X == 0 ? double.MaxValue : rect.Width / 2 / Math.Abs(direction.X),
                direction.Y == 0 ? double.MaxValue : rect.Height / 2 / Math.Abs(direction.Y));
            return scale >= 1 ? center : center + (direction * scale);
        }

        /// <summary>
        /// In this stub, every connection is one straight segment between the shapes' edges, aimed
        /// at their centres. Telerik routes connections through connectors and follows the
        /// ConnectionType.
        /// </summary>
        private bool TryGetEnds(out Point start, out Point end)
        {
            RadDiagramShapeBase source = this.Source as RadDiagramShapeBase;
            RadDiagramShapeBase target = this.Target as RadDiagramShapeBase;
            start = end = new Point();
            if (source == null || (target == null && this.FreeEnd == null))
            {
                return false;
            }

            end = target == null ? this.FreeEnd.Value : Edge(target.Bounds, Center(source.Bounds));
            start = Edge(source.Bounds, target == null ? end : Center(target.Bounds));
            return true;
        }

        private void DrawCap(DrawingContext drawingContext, Point tip, Point from, CapType cap)
        {
            // In this stub, every cap type except None draws the same filled arrowhead. Telerik
            // draws a different shape for each CapType.
            Vector back = from - tip;
            if (cap == CapType.None || back.Length == 0)
            {
                return;
            }

            back.Normalize();
            back *= 6 + (2 * this.StrokeThickness);
            Vector side = new Vector(-back.Y, back.X) / 2;
            StreamGeometry arrow = new StreamGeometry();
            using (StreamGeometryContext context = arrow.Open())
            {
                context.BeginFigure(tip, true, true);
                context.PolyLineTo(new[] { tip + back + side, tip + back - side }, true, false);
            }

            drawingContext.DrawGeometry(this.Stroke, null, arrow);
        }
    }
}
