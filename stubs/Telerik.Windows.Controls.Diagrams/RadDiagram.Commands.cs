// Stand-in for Telerik UI for WPF: the DiagramCommands handling of Telerik.Windows.Controls.RadDiagram.
namespace Telerik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Microsoft.Win32;
    using Telerik.Windows.Controls.Diagrams;
    using Telerik.Windows.Diagrams.Core;
    using Telerik.Windows.Diagrams.Core.Serialization;

    /// <summary>
    /// Carries out the DiagramCommands. Changes to the graph go through the UndoRedoService; a diagram
    /// that is not editable only copies and exports.
    /// </summary>
    public partial class RadDiagram
    {
        /// <summary>
        /// What Copy took: each node, then each link between two copied nodes, with the container it was
        /// shown in, which tells a text shape from the others when pasting. All diagrams share it.
        /// </summary>
        private static readonly List<Tuple<IContainerChild, SerializationInfo>> Clipboard = new List<Tuple<IContainerChild, SerializationInfo>>();

        /// <summary>
        /// Removes the selected items, as one undo step.
        /// </summary>
        protected abstract void OnDeleteCommandExecutedOverride(object sender, ExecutedRoutedEventArgs e);

        private static Rect BoundsOf(Visual visual)
        {
            Rect bounds = VisualTreeHelper.GetDescendantBounds(visual);
            if (!bounds.IsEmpty)
            {
                bounds.Offset(VisualTreeHelper.GetOffset(visual));
            }

            return bounds;
        }

        /// <summary>
        /// Everything the diagram shows, at 100% with a margin and its top-left corner at (0, 0), for the
        /// image export and the print preview.
        /// </summary>
        internal Drawing CreateContentDrawing()
        {
            List<RadDiagramItem> items = this.Items.Where(item => !BoundsOf(item).IsEmpty).OrderBy(item => Panel.GetZIndex(item)).ToList();
            Rect bounds = new Rect();
            if (items.Count > 0)
            {
                bounds = Rect.Empty;
                items.ForEach(item => bounds.Union(BoundsOf(item)));
            }

            bounds.Inflate(CellSize, CellSize);
            DrawingGroup drawing = new DrawingGroup();
            using (DrawingContext context = drawing.Open())
            {
                context.PushTransform(new TranslateTransform(-bounds.X, -bounds.Y));
                context.DrawRectangle(this.Background, null, bounds);
                items.ForEach(item => context.DrawRectangle(new VisualBrush(item), null, BoundsOf(item)));
            }

            return drawing;
        }

        private void BindCommands()
        {
            this.Bind(DiagramCommands.Undo, (s, e) => this.UndoRedoService.Undo(), () => this.IsEditable && this.UndoRedoService.CanUndo());
            this.Bind(DiagramCommands.Redo, (s, e) => this.UndoRedoService.Redo(), () => this.IsEditable && this.UndoRedoService.CanRedo());
            this.Bind(DiagramCommands.Delete, (s, e) => this.OnDeleteCommandExecutedOverride(s, e), this.CanChange);
            this.Bind(DiagramCommands.Cut, (s, e) => { this.Copy(); this.OnDeleteCommandExecutedOverride(s, e); }, this.CanChange);
            this.Bind(DiagramCommands.Copy, (s, e) => this.Copy(), () => this.SelectedItems.Any());
            this.Bind(DiagramCommands.Paste, (s, e) => this.Paste(), () => this.IsEditable && this.GraphSource != null && Clipboard.Count > 0);
            this.Bind(DiagramCommands.Align, (s, e) => this.Align(e.Parameter as string), this.CanChange);
            this.Bind(DiagramCommands.BringForward, (s, e) => this.Reorder(z => z + 1), this.CanChange);
            this.Bind(DiagramCommands.SendBackward, (s, e) => this.Reorder(z => z - 1), this.CanChange);
            this.Bind(DiagramCommands.BringToFront, (s, e) => { int top = this.Items.Max(item => Panel.GetZIndex(item)) + 1; this.Reorder(z => top); }, this.CanChange);
            this.Bind(DiagramCommands.SendToBack, (s, e) => { int bottom = this.Items.Min(item => Panel.GetZIndex(item)) - 1; this.Reorder(z => bottom); }, this.CanChange);
            this.Bind(DiagramCommands.SwitchGridVisibility, (s, e) => { this.gridHidden = !this.gridHidden; this.InvalidateVisual(); }, () => true);
            this.Bind(DiagramCommands.Export, (s, e) => this.Export(), () => true);
        }

        private void Bind(ICommand command, ExecutedRoutedEventHandler execute, Func<bool> canExecute)
        {
            this.CommandBindings.Add(new CommandBinding(command, execute, (s, e) => e.CanExecute = canExecute()));
        }

        private bool CanChange()
        {
            return this.IsEditable && this.SelectedItems.Any();
        }

        private void Copy()
        {
            ISerializableGraphSource graph = this.GraphSource as ISerializableGraphSource;
            if (graph == null)
            {
                return;
            }

            List<object> nodes = this.SelectedItems.Where(item => !(item is ILink)).ToList();
            // Copy fills a list shared within this process and leaves the system clipboard alone,
            // unlike Telerik's RadDiagram, which copies to the system clipboard.
            Clipboard.Clear();
            foreach (object node in nodes)
            {
                SerializationInfo info = new SerializationInfo();
                graph.SerializeNode(node, info);
                Clipboard.Add(Tuple.Create(this.ContainerGenerator.ContainerFromItem(node), info));
            }

            foreach (ILink link in this.GraphSource.Links.Where(link => nodes.Contains(link.Source) && nodes.Contains(link.Target)))
            {
                SerializationInfo info = new SerializationInfo();
                graph.SerializeLink(link, info);
                Clipboard.Add(Tuple.Create(this.ContainerGenerator.ContainerFromItem(link), info));
            }
        }

        /// <summary>
        /// Adds new items made from the clipboard as one undo step; the new shapes land a grid cell off
        /// the copied ones and come selected.
        /// </summary>
        private void Paste()
        {
            ISerializableGraphSource serializer = this.GraphSource as ISerializableGraphSource;
            IObservableGraphSource graph = this.GraphSource;
            if (serializer == null)
            {
                return;
            }

            CompositeCommand command = new CompositeCommand("Paste", null, null, null);
            List<object> pasted = new List<object>();
            foreach (Tuple<IContainerChild, SerializationInfo> entry in Clipboard)
            {
                IShape shape = entry.Item1 as IShape;
                object item = shape != null ? serializer.DeserializeNode(shape, entry.Item2.Clone()) : serializer.DeserializeLink((IConnection)entry.Item1, entry.Item2.Clone());
                ILink link = item as ILink;
                command.AddCommand(link != null
                    ? new UndoableDelegateCommand("Paste Connection", s => graph.AddLink(link), s => graph.RemoveLink(link), null)
                    : new UndoableDelegateCommand("Paste Shape", s => graph.AddNode(item), s => graph.RemoveNode(item), null));
                pasted.Add(item);
            }

            this.UndoRedoService.ExecuteCommand(command);
            foreach (RadDiagramItem container in this.Items)
            {
                container.IsSelected = false;
            }

            foreach (RadDiagramItem container in pasted.Select(this.ContainerGenerator.ContainerFromItem).OfType<RadDiagramItem>())
            {
                container.IsSelected = true;
                RadDiagramShapeBase pastedShape = container as RadDiagramShapeBase;
                if (pastedShape != null)
                {
                    pastedShape.Position += new Vector(CellSize, CellSize);
                }
            }
        }

        /// <summary>
        /// Lines the selected shapes up on the side of their common bounds named by "Left", "Center",
        /// "Right", "Top", "Middle" or "Bottom"; any other name leaves them.
        /// </summary>
        private void Align(string side)
        {
            List<RadDiagramShapeBase> shapes = this.Shapes.Where(shape => shape.IsSelected).ToList();
            Rect all = Union(shapes);
            Dictionary<object, Point> to = new Dictionary<object, Point>();
            foreach (RadDiagramShapeBase shape in shapes)
            {
                Rect bounds = shape.Bounds;
                double x = side == "Left" ? all.Left : side == "Center" ? all.X + ((all.Width - bounds.Width) / 2) : side == "Right" ? all.Right - bounds.Width : bounds.X;
                double y = side == "Top" ? all.Top : side == "Middle" ? all.Y + ((all.Height - bounds.Height) / 2) : side == "Bottom" ? all.Bottom - bounds.Height : bounds.Y;
                to[shape.Content] = new Point(x, y);
            }

            if (shapes.Count > 1)
            {
                this.MoveShapes("Align", to, shapes.ToDictionary(shape => shape.Content, shape => shape.Position));
            }
        }

        private void Reorder(Func<int, int> zIndex)
        {
            foreach (RadDiagramItem item in this.Items.Where(item => item.IsSelected))
            {
                Panel.SetZIndex(item, zIndex(Panel.GetZIndex(item)));
            }
        }

        /// <summary>
        /// Saves the whole diagram as a PNG image, the only format offered.
        /// </summary>
        private void Export()
        {
            SaveFileDialog dialog = new SaveFileDialog { Filter = "PNG (*.png)|*.png", DefaultExt = ".png" };
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            Drawing drawing = this.CreateContentDrawing();
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.DrawDrawing(drawing);
            }

            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(drawing.Bounds.Width), (int)Math.Ceiling(drawing.Bounds.Height), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (Stream stream = File.Create(dialog.FileName))
            {
                encoder.Save(stream);
            }
        }
    }
}
