// Stand-in for Telerik UI for WPF: the mouse handling of Telerik.Windows.Controls.RadDiagram.
namespace Telerik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Telerik.Windows.Controls.Diagrams;
    using Telerik.Windows.Diagrams.Core;

    /// <summary>
    /// The left button works by ActiveTool: the pointer selects (Ctrl adds, a drag on empty space selects by
    /// rectangle) and moves shapes, the connector draws a connection from shape to shape, the pan tool pans
    /// and the text tool adds a text shape where it clicks. Moves, new connections and new text are undoable.
    /// A diagram that is not editable can only be selected in, panned and zoomed.
    /// </summary>
    public partial class RadDiagram
    {
        /// <summary>
        /// This stub caps zoom with a fixed private constant, while Telerik reads the upper limit
        /// from a settable DiagramConstants.MaximumZoom, which this stub does not declare.
        /// </summary>
        private const double MaximumZoom = 5;

        private Point pressed;
        private Action<Point> drag;
        private Action<Point> drop;

        private static readonly RoutedEvent ConnectionManipulationStartedEvent = EventManager.RegisterRoutedEvent(
            "ConnectionManipulationStarted", RoutingStrategy.Bubble, typeof(EventHandler<ManipulationRoutedEventArgs>), typeof(RadDiagram));

        private static readonly RoutedEvent ConnectionManipulationCompletedEvent = EventManager.RegisterRoutedEvent(
            "ConnectionManipulationCompleted", RoutingStrategy.Bubble, typeof(EventHandler<ManipulationRoutedEventArgs>), typeof(RadDiagram));

        /// <summary>
        /// In this stub ConnectionManipulationStarted and ConnectionManipulationCompleted are plain
        /// CLR events raised only on the diagram itself, and the routed events registered above are
        /// never raised through the element tree. In Telerik they are bubbling routed events that
        /// handlers attached on the diagram or on an ancestor receive.
        /// </summary>
        public event EventHandler<ManipulationRoutedEventArgs> ConnectionManipulationStarted;

        /// <summary>
        /// Raised when a new connection is let go; unless a handler sets Handled, one let go on a shape
        /// (Attaching) becomes a link of the graph source.
        /// </summary>
        public event EventHandler<ManipulationRoutedEventArgs> ConnectionManipulationCompleted;

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.Focus();
            this.pressed = e.GetPosition(this);
            RadDiagramItem item = this.ItemAt(e.OriginalSource as DependencyObject);
            bool editable = this.IsEditable && this.GraphSource != null;
            MouseTool tool = editable ? this.ActiveTool : MouseTool.PointerTool;
            if (tool == MouseTool.TextTool)
            {
                this.AddText(this.ToDiagram(this.pressed));
            }
            else if (tool == MouseTool.ConnectorTool)
            {
                this.StartConnection(item as RadDiagramShapeBase);
            }
            else if (tool == MouseTool.PanTool || (item == null && !editable))
            {
                this.StartPan();
            }
            else
            {
                this.Select(item);
                if (item == null)
                {
                    this.StartSelectionBand();
                }
                else if (editable && item.IsSelected && item is RadDiagramShapeBase)
                {
                    this.StartMove((RadDiagramShapeBase)item);
                }
            }

            if (this.drag != null && !this.CaptureMouse())
            {
                this.drag = this.drop = null;
            }

            e.Handled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.drag != null)
            {
                this.drag(e.GetPosition(this));
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            this.ReleaseMouseCapture();
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            Action<Point> dropped = this.drop;
            this.drag = this.drop = null;
            if (dropped != null)
            {
                dropped(e.GetPosition(this));
            }
        }

        /// <summary>
        /// Zooms in or out by a tenth, keeping the point under the mouse in place.
        /// </summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            Vector mouse = (Vector)e.GetPosition(this);
            double zoom = Math.Max(DiagramConstants.MinimumZoom, Math.Min(MaximumZoom, this.Zoom * (e.Delta > 0 ? 1.1 : 1 / 1.1)));
            this.SetView(zoom, mouse - ((mouse - this.offset) * zoom / this.Zoom));
            e.Handled = true;
        }

        private static void OnActiveToolChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MouseTool tool = (MouseTool)e.NewValue;
            ((RadDiagram)d).Cursor = tool == MouseTool.PanTool ? Cursors.Hand : tool == MouseTool.ConnectorTool ? Cursors.Cross : tool == MouseTool.TextTool ? Cursors.IBeam : null;
        }

        private RadDiagramItem ItemAt(DependencyObject element)
        {
            while (element != null && element != this && !(element is RadDiagramItem))
            {
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }

            RadDiagramItem item = element as RadDiagramItem;
            return item != null && item.Diagram == this ? item : null;
        }

        /// <summary>
        /// Ctrl toggles the item; otherwise it becomes the only selected one, unless it is already
        /// selected, so that a selection can be moved together.
        /// </summary>
        private void Select(RadDiagramItem item)
        {
            if (item != null && (Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                item.IsSelected = !item.IsSelected;
            }
            else if (item == null || !item.IsSelected)
            {
                foreach (RadDiagramItem other in this.Items)
                {
                    other.IsSelected = other == item;
                }
            }
        }

        private void StartSelectionBand()
        {
            Point from = this.ToDiagram(this.pressed);
            Rectangle band = new Rectangle { Stroke = Brushes.DodgerBlue, Fill = new SolidColorBrush(Color.FromArgb(32, 30, 144, 255)), IsHitTestVisible = false };
            Panel.SetZIndex(band, int.MaxValue);
            this.surface.Children.Add(band);
            this.drag = point =>
            {
                Rect area = new Rect(from, this.ToDiagram(point));
                Canvas.SetLeft(band, area.X);
                Canvas.SetTop(band, area.Y);
                band.Width = area.Width;
                band.Height = area.Height;
            };
            this.drop = point =>
            {
                this.surface.Children.Remove(band);
                Rect area = new Rect(from, this.ToDiagram(point));
                foreach (RadDiagramShapeBase shape in this.Shapes.Where(shape => area.Contains(shape.Bounds)))
                {
                    shape.IsSelected = true;
                }
            };
        }

        private void StartPan()
        {
            Vector start = this.offset;
            this.drag = point => this.SetView(this.Zoom, start + (point - this.pressed));
        }

        /// <summary>
        /// Moves the selected shapes with the one under the mouse, which snaps; a move is one undo step.
        /// </summary>
        private void StartMove(RadDiagramShapeBase shape)
        {
            Dictionary<RadDiagramShapeBase, Point> from = this.Shapes.Where(s => s.IsSelected).ToDictionary(s => s, s => s.Position);
            this.drag = point =>
            {
                Vector delta = this.Snap(shape, from[shape] + ((point - this.pressed) / this.Zoom)) - from[shape];
                foreach (KeyValuePair<RadDiagramShapeBase, Point> pair in from)
                {
                    pair.Key.Position = pair.Value + delta;
                }
            };
            this.drop = point =>
            {
                if (from.Any(pair => pair.Key.Position != pair.Value))
                {
                    this.MoveShapes("Move", from.ToDictionary(pair => pair.Key.Content, pair => pair.Key.Position), from.ToDictionary(pair => pair.Key.Content, pair => pair.Value));
                }
            };
        }

        private void MoveShapes(string name, Dictionary<object, Point> to, Dictionary<object, Point> from)
        {
            this.UndoRedoService.ExecuteCommand(new UndoableDelegateCommand(name, s => this.Place(to), s => this.Place(from), null));
        }

        private void Place(Dictionary<object, Point> positions)
        {
            foreach (KeyValuePair<object, Point> pair in positions)
            {
                RadDiagramShapeBase shape = this.ContainerGenerator.ContainerFromItem(pair.Key) as RadDiagramShapeBase;
                if (shape != null)
                {
                    shape.Position = pair.Value;
                }
            }
        }

        private Point Snap(RadDiagramShapeBase shape, Point position)
        {
            if (this.IsSnapToGridEnabled)
            {
                position = new Point(Math.Round(position.X / CellSize) * CellSize, Math.Round(position.Y / CellSize) * CellSize);
            }

            if (this.IsSnapToItemsEnabled)
            {
                foreach (RadDiagramShapeBase other in this.Shapes.Where(s => !s.IsSelected))
                {
                    position.X = this.SnapTo(position.X, shape.ActualWidth, other.Position.X, other.ActualWidth);
                    position.Y = this.SnapTo(position.Y, shape.ActualHeight, other.Position.Y, other.ActualHeight);
                }
            }

            return position;
        }

        /// <summary>
        /// Lines up the start, middle or end of a shape with the start, middle or end of another when they
        /// are less than 5 pixels apart.
        /// </summary>
        private double SnapTo(double start, double size, double otherStart, double otherSize)
        {
            for (int i = 0; i < 9; i++)
            {
                double delta = otherStart + (otherSize * (i / 3) / 2) - (start + (size * (i % 3) / 2));
                if (Math.Abs(delta * this.Zoom) < 5)
                {
                    return start + delta;
                }
            }

            return start;
        }

        private void StartConnection(RadDiagramShapeBase source)
        {
            RadDiagramConnection connection = (RadDiagramConnection)this.GetConnectionContainerForItemOverride(null);
            connection.Source = source;
            connection.FreeEnd = this.ToDiagram(this.pressed);
            connection.IsHitTestVisible = false;
            this.surface.Children.Add(connection);
            if (this.ConnectionManipulationStarted != null)
            {
                this.ConnectionManipulationStarted(this, new ManipulationRoutedEventArgs(ConnectionManipulationStartedEvent, connection, source, ManipulationStatus.Detached));
            }

            this.drag = point =>
            {
                connection.FreeEnd = this.ToDiagram(point);
                connection.Refresh();
            };
            this.drop = point =>
            {
                this.surface.Children.Remove(connection);
                RadDiagramShapeBase target = this.ItemAt(this.InputHitTest(point) as DependencyObject) as RadDiagramShapeBase;
                target = target == source ? null : target;
                ManipulationRoutedEventArgs args = new ManipulationRoutedEventArgs(ConnectionManipulationCompletedEvent, connection, target, source != null && target != null ? ManipulationStatus.Attaching : ManipulationStatus.Detached);
                if (this.ConnectionManipulationCompleted != null)
                {
                    this.ConnectionManipulationCompleted(this, args);
                }

                if (!args.Handled && args.ManipulationStatus == ManipulationStatus.Attaching)
                {
                    IObservableGraphSource graph = this.GraphSource;
                    ILink link = graph.CreateLink(source.Content, target.Content);
                    this.UndoRedoService.ExecuteCommand(new UndoableDelegateCommand("Connect", s => graph.AddLink(link), s => graph.RemoveLink(link), null));
                }
            };
        }

        private void AddText(Point position)
        {
            IObservableGraphSource graph = this.GraphSource;
            object node = graph.CreateNode(this.GetTextShapeContainerForItemOverride(null));
            this.UndoRedoService.ExecuteCommand(new UndoableDelegateCommand("Add Text", s => graph.AddNode(node), s => graph.RemoveNode(node), null));
            RadDiagramShapeBase shape = this.ContainerGenerator.ContainerFromItem(node) as RadDiagramShapeBase;
            if (shape != null)
            {
                shape.Position = position;
            }
        }
    }
}
