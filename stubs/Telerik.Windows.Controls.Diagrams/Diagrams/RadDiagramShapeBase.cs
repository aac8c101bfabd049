// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.RadDiagramShapeBase.
namespace Telerik.Windows.Controls.Diagrams
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Telerik.Windows.Diagrams.Core;

    /// <summary>
    /// A node on the diagram: its content is the node, shown through the content template, with its
    /// top-left corner at Position in diagram coordinates. A selected shape is outlined.
    /// </summary>
    public partial class RadDiagramShapeBase : RadDiagramItem, IShape
    {
        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register(
            "Position", typeof(Point), typeof(RadDiagramShapeBase), new PropertyMetadata(new Point(), OnPositionChanged));

        private static readonly Pen SelectionPen = CreateSelectionPen();

        public Point Position
        {
            get { return (Point)this.GetValue(PositionProperty); }
            set { this.SetValue(PositionProperty, value); }
        }

        public IEnumerable<IConnection> IncomingLinks
        {
            get { return this.Connections.Where(connection => connection.Target == this); }
        }

        public IEnumerable<IConnection> OutgoingLinks
        {
            get { return this.Connections.Where(connection => connection.Source == this); }
        }

        internal Rect Bounds
        {
            get { return new Rect(this.Position, new Size(this.ActualWidth, this.ActualHeight)); }
        }

        private IEnumerable<RadDiagramConnection> Connections
        {
            get { return this.Diagram == null ? Enumerable.Empty<RadDiagramConnection>() : this.Diagram.Connections; }
        }

        /// <summary>
        /// The transparent fill lets the whole box take clicks, not only the drawn parts of the content.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            drawingContext.DrawRectangle(Brushes.Transparent, this.IsSelected ? SelectionPen : null, new Rect(-3, -3, this.ActualWidth + 6, this.ActualHeight + 6));
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            this.UpdateConnections();
        }

        private static void OnPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RadDiagramShapeBase shape = (RadDiagramShapeBase)d;
            Canvas.SetLeft(shape, shape.Position.X);
            Canvas.SetTop(shape, shape.Position.Y);
            shape.UpdateConnections();
        }

        private static Pen CreateSelectionPen()
        {
            Pen pen = new Pen(Brushes.DodgerBlue, 1) { DashStyle = DashStyles.Dash };
            pen.Freeze();
            return pen;
        }

        private void UpdateConnections()
        {
            if (this.Diagram != null)
            {
                this.Diagram.UpdateConnections();
            }
        }
    }
}
