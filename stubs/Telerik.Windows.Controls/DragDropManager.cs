// Stand-in for Telerik UI for WPF: Telerik.Windows.DragDrop.DragDropManager and its event types.
namespace Telerik.Windows.DragDrop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    public delegate void DragInitializeEventHandler(object sender, DragInitializeEventArgs e);

    public delegate void GiveFeedbackEventHandler(object sender, GiveFeedbackEventArgs e);

    public delegate void DragEventHandler(object sender, DragEventArgs e);

    /// <summary>
    /// Starts a WPF drag when the mouse moves far enough after a press inside an element with a
    /// DragInitialize handler: DragInitialize bubbles up from the pressed item container, and the
    /// Data it gets travels in a DataObject while DragVisual follows the cursor. The WPF drag
    /// events an element gets reach the GiveFeedback, DragOver and Drop handlers added to it.
    /// </summary>
    public static partial class DragDropManager
    {
        /// <summary>
        /// Only four drag events exist here. Telerik's manager also raises DragEnter, DragLeave,
        /// DragDropCompleted and their preview events.
        /// </summary>
        private static readonly RoutedEvent DragInitializeEvent = EventManager.RegisterRoutedEvent(
            "DragInitialize", RoutingStrategy.Bubble, typeof(DragInitializeEventHandler), typeof(DragDropManager));

        private static readonly RoutedEvent GiveFeedbackEvent = EventManager.RegisterRoutedEvent(
            "GiveFeedback", RoutingStrategy.Direct, typeof(GiveFeedbackEventHandler), typeof(DragDropManager));

        private static readonly RoutedEvent DragOverEvent = EventManager.RegisterRoutedEvent(
            "DragOver", RoutingStrategy.Direct, typeof(DragEventHandler), typeof(DragDropManager));

        private static readonly RoutedEvent DropEvent = EventManager.RegisterRoutedEvent(
            "Drop", RoutingStrategy.Direct, typeof(DragEventHandler), typeof(DragDropManager));

        private static DependencyObject pressed;

        private static Point start;

        public static void AddDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler, bool handledEventsToo = false)
        {
            Hook(element, UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseDown));
            Hook(element, UIElement.PreviewMouseMoveEvent, new MouseEventHandler(OnMouseMove));
            ((UIElement)element).AddHandler(DragInitializeEvent, handler, handledEventsToo);
        }

        public static void RemoveDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler)
        {
            ((UIElement)element).RemoveHandler(DragInitializeEvent, handler);
        }

        public static void AddGiveFeedbackHandler(DependencyObject element, GiveFeedbackEventHandler handler)
        {
            Hook(element, System.Windows.DragDrop.GiveFeedbackEvent, new System.Windows.GiveFeedbackEventHandler(OnGiveFeedback));
            ((UIElement)element).AddHandler(GiveFeedbackEvent, handler);
        }

        public static void RemoveGiveFeedbackHandler(DependencyObject element, GiveFeedbackEventHandler handler)
        {
            ((UIElement)element).RemoveHandler(GiveFeedbackEvent, handler);
        }

        public static void AddDragOverHandler(DependencyObject element, DragEventHandler handler)
        {
            Hook(element, System.Windows.DragDrop.DragOverEvent, new System.Windows.DragEventHandler(OnDrag));
            ((UIElement)element).AddHandler(DragOverEvent, handler);
        }

        public static void RemoveDragOverHandler(DependencyObject element, DragEventHandler handler)
        {
            ((UIElement)element).RemoveHandler(DragOverEvent, handler);
        }

        public static void AddDropHandler(DependencyObject element, DragEventHandler handler)
        {
            Hook(element, System.Windows.DragDrop.DropEvent, new System.Windows.DragEventHandler(OnDrag));
            ((UIElement)element).AllowDrop = true;
            ((UIElement)element).AddHandler(DropEvent, handler);
        }

        public static void RemoveDropHandler(DependencyObject element, DragEventHandler handler)
        {
            ((UIElement)element).RemoveHandler(DropEvent, handler);
        }

        /// <summary>
        /// Adds a WPF handler once, however many handlers are added.
        /// </summary>
        private static void Hook(DependencyObject element, RoutedEvent routedEvent, Delegate handler)
        {
            ((UIElement)element).RemoveHandler(routedEvent, handler);
            ((UIElement)element).AddHandler(routedEvent, handler, true);
        }

        private static void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            pressed = e.OriginalSource as DependencyObject;
            start = e.GetPosition(null);
        }

        private static void OnMouseMove(object sender, MouseEventArgs e)
        {
            Vector moved = e.GetPosition(null) - start;
            if (pressed == null || e.LeftButton != MouseButtonState.Pressed
                || (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance))
            {
                return;
            }

            UIElement element = (UIElement)sender;
            UIElement source = ItemsControl.ContainerFromElement(null, pressed) as UIElement;
            source = source != null && element.IsAncestorOf(source) ? source : element;
            pressed = null;
            DragInitializeEventArgs args = new DragInitializeEventArgs(DragInitializeEvent, source);
            source.RaiseEvent(args);
            if (args.Cancel || args.Data == null)
            {
                return;
            }

            Popup popup = new Popup { Child = args.DragVisual as UIElement, Placement = PlacementMode.AbsolutePoint, AllowsTransparency = true, IsHitTestVisible = false, IsOpen = args.DragVisual is UIElement };
            QueryContinueDragEventHandler follow = (s, q) =>
            {
                CursorPoint point;
                GetCursorPos(out point);
                Point position = PresentationSource.FromVisual(source).CompositionTarget.TransformFromDevice.Transform(new Point(point.X, point.Y));
                // The drag visual sits at a fixed 8 units right of and below the cursor. Telerik's
                // DragInitializeEventArgs has a DragVisualOffset a handler can set, and this stub
                // has none.
                popup.HorizontalOffset = position.X + 8;
                popup.VerticalOffset = position.Y + 8;
            };
            source.QueryContinueDrag += follow;
            try
            {
                System.Windows.DragDrop.DoDragDrop(source, args.Data as DataObject ?? new DataObject(args.Data), args.AllowedEffects);
            }
            finally
            {
                source.QueryContinueDrag -= follow;
                popup.IsOpen = false;
                popup.Child = null;
            }
        }

        private static void OnGiveFeedback(object sender, System.Windows.GiveFeedbackEventArgs e)
        {
            GiveFeedbackEventArgs args = new GiveFeedbackEventArgs(GiveFeedbackEvent, e) { Handled = e.Handled };
            ((UIElement)sender).RaiseEvent(args);
            e.Handled = args.Handled;
        }

        private static void OnDrag(object sender, System.Windows.DragEventArgs e)
        {
            DragEventArgs args = new DragEventArgs(e.RoutedEvent == System.Windows.DragDrop.DropEvent ? DropEvent : DragOverEvent, e) { Handled = e.Handled };
            ((UIElement)sender).RaiseEvent(args);
            e.Handled = args.Handled;
        }

        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(out CursorPoint point);

        private struct CursorPoint
        {
            public int X;
            public int Y;
        }
    }

    /// <summary>
    /// Raised where a drag starts; a handler gives the Data to carry or cancels the drag.
    /// </summary>
    public partial class DragInitializeEventArgs : RoutedEventArgs
    {
        internal DragInitializeEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
            this.AllowedEffects = DragDropEffects.All;
        }

        public bool Cancel { get; set; }

        public DragDropEffects AllowedEffects { get; set; }

        public object Data { get; set; }

        public object DragVisual { get; set; }
    }

    /// <summary>
    /// A WPF drag event as seen by a DragOver or Drop handler.
    /// </summary>
    public partial class DragEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Exposes only Data and GetPosition. Telerik's class also carries Effects and
        /// AllowedEffects, so a handler here cannot choose the drop effect.
        /// </summary>
        private readonly System.Windows.DragEventArgs args;

        internal DragEventArgs(RoutedEvent routedEvent, System.Windows.DragEventArgs args)
            : base(routedEvent, args.OriginalSource)
        {
            this.args = args;
        }

        public object Data
        {
            get { return this.args.Data; }
        }

        public Point GetPosition(IInputElement relativeTo)
        {
            return this.args.GetPosition(relativeTo);
        }
    }

    /// <summary>
    /// The WPF GiveFeedback event; SetCursor replaces the default drag cursors.
    /// </summary>
    public partial class GiveFeedbackEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Only SetCursor is carried over here, while Telerik's class also exposes the drag's
        /// Effects.
        /// </summary>
        private readonly System.Windows.GiveFeedbackEventArgs args;

        internal GiveFeedbackEventArgs(RoutedEvent routedEvent, System.Windows.GiveFeedbackEventArgs args)
            : base(routedEvent, args.OriginalSource)
        {
            this.args = args;
        }

        public void SetCursor(Cursor cursor)
        {
            Mouse.SetCursor(cursor);
            this.args.UseDefaultCursors = false;
        }
    }
}
