// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.RadDiagram.
namespace Telerik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using Telerik.Windows.Controls.Diagrams;
    using Telerik.Windows.Controls.Diagrams.Primitives;
    using Telerik.Windows.Diagrams.Core;

    /// <summary>
    /// Shows the nodes and links of its GraphSource as shapes and connections on a surface that the mouse
    /// wheel zooms, over a grid. Each shape follows its node's Position, Width and Height both ways; each
    /// connection takes the cap types of its link. Both have their item as DataContext, so styles can bind
    /// to it. The mouse work is in RadDiagram.Mouse.cs, the commands in RadDiagram.Commands.cs. A subclass
    /// makes the containers and carries out Delete.
    /// </summary>
    public abstract partial class RadDiagram : Border
    {
        public static readonly DependencyProperty GraphSourceProperty = Register("GraphSource", typeof(IObservableGraphSource), null, OnGraphSourceChanged);
        /// <summary>
        /// In this stub, setting SelectedItem only stores the value and selects no shape or
        /// connection. In Telerik's RadDiagram, setting SelectedItem selects that item.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = Register("SelectedItem", typeof(object), null, null);
        public static readonly DependencyProperty ActiveToolProperty = Register("ActiveTool", typeof(MouseTool), MouseTool.PointerTool, OnActiveToolChanged);

        /// <summary>
        /// The grid spacing, which is also the snap step, in diagram units.
        /// </summary>
        private const double CellSize = 20;

        private readonly Canvas surface = new Canvas();
        private Vector offset;
        private object shownGraphSource;
        private bool gridHidden;

        public RadDiagram()
        {
            this.Zoom = 1;
            this.UndoRedoService = new UndoRedoService();
            this.ContainerGenerator = new DiagramContainerGenerator();
            this.Background = Brushes.White;
            this.ClipToBounds = true;
            this.Focusable = true;
            this.FocusVisualStyle = null;
            this.surface.RenderTransform = new MatrixTransform();
            this.Child = this.surface;
            this.BindCommands();
        }

        public event EventHandler GraphSourceChanged;

        public IObservableGraphSource GraphSource
        {
            get { return (IObservableGraphSource)this.GetValue(GraphSourceProperty); }
            set { this.SetValue(GraphSourceProperty, value); }
        }

        /// <summary>
        /// The first selected item, or null.
        /// </summary>
        public object SelectedItem
        {
            get { return this.GetValue(SelectedItemProperty); }
            set { this.SetValue(SelectedItemProperty, value); }
        }

        public MouseTool ActiveTool
        {
            get { return (MouseTool)this.GetValue(ActiveToolProperty); }
            set { this.SetValue(ActiveToolProperty, value); }
        }

        public bool IsEditable { get; set; } = true;

        public bool IsSnapToGridEnabled { get; set; }

        public bool IsSnapToItemsEnabled { get; set; }

        /// <summary>
        /// Picks the style of each shape by its node.
        /// </summary>
        public StyleSelector ShapeStyleSelector { get; set; }

        /// <summary>
        /// Here Zoom can be changed only inside the class, through SetView. In Telerik's
        /// RadDiagram, Zoom is a public dependency property that callers can set.
        /// </summary>
        public double Zoom { get; private set; }

        /// <summary>
        /// The part of the diagram in view, in diagram coordinates.
        /// </summary>
        public Rect Viewport
        {
            get { return new Rect(-this.offset.X / this.Zoom, -this.offset.Y / this.Zoom, this.ActualWidth / this.Zoom, this.ActualHeight / this.Zoom); }
        }

        public UndoRedoService UndoRedoService { get; private set; }

        public DiagramContainerGenerator ContainerGenerator { get; private set; }

        public IEnumerable<object> SelectedItems
        {
            get { return this.ContainerGenerator.Containers.Where(pair => ((RadDiagramItem)pair.Value).IsSelected).Select(pair => pair.Key); }
        }

        internal IEnumerable<RadDiagramConnection> Connections
        {
            get { return this.ContainerGenerator.Containers.Values.OfType<RadDiagramConnection>(); }
        }

        private IEnumerable<RadDiagramShapeBase> Shapes
        {
            get { return this.ContainerGenerator.Containers.Values.OfType<RadDiagramShapeBase>(); }
        }

        private IEnumerable<RadDiagramItem> Items
        {
            get { return this.ContainerGenerator.Containers.Values.Cast<RadDiagramItem>(); }
        }

        /// <summary>
        /// Zooms and pans so that all shapes are in view, at 100% at most.
        /// </summary>
        public void AutoFit()
        {
            Rect bounds = Union(this.Shapes);
            if (bounds.IsEmpty || this.ActualWidth == 0 || this.ActualHeight == 0)
            {
                return;
            }

            bounds.Inflate(CellSize, CellSize);
            double zoom = Math.Max(DiagramConstants.MinimumZoom, Math.Min(1, Math.Min(this.ActualWidth / bounds.Width, this.ActualHeight / bounds.Height)));
            this.SetView(zoom, new Vector(((this.ActualWidth - (bounds.Width * zoom)) / 2) - (bounds.X * zoom), ((this.ActualHeight - (bounds.Height * zoom)) / 2) - (bounds.Y * zoom)));
        }

        /// <summary>
        /// Puts each connection between the shapes of its link's ends.
        /// </summary>
        internal void UpdateConnections()
        {
            foreach (KeyValuePair<object, IContainerChild> pair in this.ContainerGenerator.Containers)
            {
                RadDiagramConnection connection = pair.Value as RadDiagramConnection;
                ILink link = pair.Key as ILink;
                if (connection != null && link != null)
                {
                    connection.Source = this.ContainerGenerator.ContainerFromItem(link.Source) as IShape;
                    connection.Target = this.ContainerGenerator.ContainerFromItem(link.Target) as IShape;
                    connection.Refresh();
                }
            }
        }

        internal void OnSelectionChanged()
        {
            this.SelectedItem = this.SelectedItems.FirstOrDefault();
        }

        /// <summary>
        /// In this stub, these three methods are abstract, so a subclass must supply every
        /// container. In Telerik's RadDiagram they are virtual and by default return a
        /// RadDiagramShape or RadDiagramConnection.
        /// </summary>
        protected abstract IShape GetShapeContainerForItemOverride(object item);

        protected abstract IShape GetTextShapeContainerForItemOverride(object item);

        protected abstract IConnection GetConnectionContainerForItemOverride(object item);

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (this.gridHidden)
            {
                return;
            }

            // Lines closer than 8 pixels are thinned out.
            Pen pen = new Pen(BackgroundGrid.GetLineStroke(this), 1);
            // In this stub the grid spacing always starts from the fixed CellSize. Telerik instead
            // reads it from the BackgroundGrid.CellSize attached property.
            double step = CellSize * this.Zoom;
            while (step < 8)
            {
                step *= 5;
            }

            for (double x = ((this.offset.X % step) + step) % step; x < this.ActualWidth; x += step)
            {
                drawingContext.DrawLine(pen, new Point(x, 0), new Point(x, this.ActualHeight));
            }

            for (double y = ((this.offset.Y % step) + step) % step; y < this.ActualHeight; y += step)
            {
                drawingContext.DrawLine(pen, new Point(0, y), new Point(this.ActualWidth, y));
            }
        }

        private static DependencyProperty Register(string name, Type type, object defaultValue, PropertyChangedCallback changed)
        {
            return DependencyProperty.Register(name, type, typeof(RadDiagram), new PropertyMetadata(defaultValue, changed));
        }

        private static Rect Union(IEnumerable<RadDiagramShapeBase> shapes)
        {
            Rect bounds = Rect.Empty;
            foreach (RadDiagramShapeBase shape in shapes)
            {
                bounds.Union(shape.Bounds);
            }

            return bounds;
        }

        private static void OnGraphSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RadDiagram diagram = (RadDiagram)d;
            foreach (INotifyCollectionChanged collection in Collections(e.OldValue))
            {
                collection.CollectionChanged -= diagram.OnCollectionChanged;
            }

            foreach (INotifyCollectionChanged collection in Collections(e.NewValue))
            {
                collection.CollectionChanged += diagram.OnCollectionChanged;
            }

            // Undo and redo belong to the graph source shown: another one starts them empty.
            if (e.NewValue != null && e.NewValue != diagram.shownGraphSource)
            {
                diagram.shownGraphSource = e.NewValue;
                diagram.UndoRedoService.Clear();
            }

            diagram.Reset();
            if (diagram.GraphSourceChanged != null)
            {
                diagram.GraphSourceChanged(diagram, EventArgs.Empty);
            }
        }

        private static IEnumerable<INotifyCollectionChanged> Collections(object graphSource)
        {
            IObservableGraphSource graph = graphSource as IObservableGraphSource;
            return graph == null ? Enumerable.Empty<INotifyCollectionChanged>() : new object[] { graph.Items, graph.Links }.OfType<INotifyCollectionChanged>();
        }

        private void SetView(double zoom, Vector offset)
        {
            this.Zoom = zoom;
            this.offset = offset;
            ((MatrixTransform)this.surface.RenderTransform).Matrix = new Matrix(zoom, 0, 0, zoom, offset.X, offset.Y);
            this.InvalidateVisual();
        }

        private Point ToDiagram(Point point)
        {
            return new Point((point.X - this.offset.X) / this.Zoom, (point.Y - this.offset.Y) / this.Zoom);
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.Reset();
                return;
            }

            foreach (object item in e.OldItems ?? new object[0])
            {
                this.RemoveContainer(item);
            }

            foreach (object item in e.NewItems ?? new object[0])
            {
                this.AddContainer(item);
            }
        }

        private void Reset()
        {
            foreach (object item in this.ContainerGenerator.Containers.Keys.ToList())
            {
                this.RemoveContainer(item);
            }

            if (this.GraphSource != null)
            {
                foreach (object item in this.GraphSource.Items)
                {
                    this.AddContainer(item);
                }

                foreach (ILink link in this.GraphSource.Links)
                {
                    this.AddContainer(link);
                }
            }
        }

        private void AddContainer(object item)
        {
            ILink link = item as ILink;
            RadDiagramItem container = (RadDiagramItem)(link != null ? (IContainerChild)this.GetConnectionContainerForItemOverride(item) : this.GetShapeContainerForItemOverride(item));
            container.Diagram = this;
            container.DataContext = item;
            if (link != null)
            {
                ((INotifyPropertyChanged)link).PropertyChanged += this.OnLinkChanged;
                container.SetBinding(RadDiagramConnection.SourceCapTypeProperty, new Binding("SourceCapType") { Source = item });
                container.SetBinding(RadDiagramConnection.TargetCapTypeProperty, new Binding("TargetCapType") { Source = item });
            }
            else
            {
                Style style = this.ShapeStyleSelector == null ? null : this.ShapeStyleSelector.SelectStyle(item, container);
                if (style != null)
                {
                    container.Style = style;
                }

                container.Content = item;
                container.SetBinding(RadDiagramShapeBase.PositionProperty, new Binding("Position") { Source = item, Mode = BindingMode.TwoWay });
                container.SetBinding(WidthProperty, new Binding("Width") { Source = item, Mode = BindingMode.TwoWay });
                container.SetBinding(HeightProperty, new Binding("Height") { Source = item, Mode = BindingMode.TwoWay });
            }

            this.ContainerGenerator.Containers[item] = container;
            this.surface.Children.Add(container);
            this.UpdateConnections();
        }

        private void RemoveContainer(object item)
        {
            RadDiagramItem container = (RadDiagramItem)this.ContainerGenerator.ContainerFromItem(item);
            if (container == null)
            {
                return;
            }

            container.IsSelected = false;
            container.Diagram = null;
            this.ContainerGenerator.Containers.Remove(item);
            this.surface.Children.Remove(container);
            if (item is ILink)
            {
                ((INotifyPropertyChanged)item).PropertyChanged -= this.OnLinkChanged;
            }

            this.UpdateConnections();
        }

        private void OnLinkChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Source" || e.PropertyName == "Target")
            {
                this.UpdateConnections();
            }
        }
    }
}
