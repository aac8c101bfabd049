// Stand-in for Telerik UI for WPF (chart view): RadCartesianChart with a linear and a categorical axis, bar
// series and drag panning, drawn with WPF drawing primitives.
namespace Telerik.Windows.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Markup;
    using System.Windows.Media;
    using Telerik.Charting;

    /// <summary>
    /// Draws its bar series as horizontal bars: categories down the vertical axis, values along the
    /// linear horizontal axis. Zoom stretches the plot (a height of 3 shows a third of the
    /// categories) and PanOffset moves it, from 0 down to minus the part zoomed out of sight.
    /// </summary>
    [ContentProperty("Series")]
    public partial class RadCartesianChart : System.Windows.Controls.Control
    {
        public static readonly DependencyProperty ZoomProperty = DependencyProperty.Register(
            "Zoom", typeof(Size), typeof(RadCartesianChart), new FrameworkPropertyMetadata(new Size(1, 1), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty PanOffsetProperty = DependencyProperty.Register(
            "PanOffset", typeof(Point), typeof(RadCartesianChart), new FrameworkPropertyMetadata(new Point(), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Series colours cycle through these four brushes by series index. This stub has no
        /// Palette property, unlike Telerik's chart, which takes a ChartPalette.
        /// </summary>
        private static readonly Brush[] Palette = { Brushes.SteelBlue, Brushes.DarkOrange, Brushes.SeaGreen, Brushes.IndianRed };

        private CartesianAxis horizontalAxis;
        private CartesianAxis verticalAxis;
        private Rect plot;

        public RadCartesianChart()
        {
            this.Series = new ObservableCollection<BarSeries>();
            this.Series.CollectionChanged += (s, e) => this.Adopt(e.NewItems);
            this.Behaviors = new ObservableCollection<ChartPanAndZoomBehavior>();
            this.Behaviors.CollectionChanged += (s, e) => e.NewItems.Cast<ChartPanAndZoomBehavior>().ToList().ForEach(n => n.Attach(this));
            this.ClipToBounds = true;
        }

        public Size Zoom
        {
            get { return (Size)this.GetValue(ZoomProperty); }
            set { this.SetValue(ZoomProperty, value); }
        }

        public Point PanOffset
        {
            get { return (Point)this.GetValue(PanOffsetProperty); }
            set { this.SetValue(PanOffsetProperty, value); }
        }

        /// <summary>
        /// Only BarSeries fit here, while Telerik's Series collection takes any Cartesian series,
        /// such as line, area or scatter series.
        /// </summary>
        public ObservableCollection<BarSeries> Series { get; }

        public ObservableCollection<ChartPanAndZoomBehavior> Behaviors { get; }

        public CartesianAxis HorizontalAxis
        {
            get { return this.horizontalAxis; }
            set { this.horizontalAxis = value; this.Adopt(new[] { value }); }
        }

        public CartesianAxis VerticalAxis
        {
            get { return this.verticalAxis; }
            set { this.verticalAxis = value; this.Adopt(new[] { value }); }
        }

        /// <summary>
        /// The axes and series are logical children, so their bindings see the chart's DataContext.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            get { return new object[] { this.horizontalAxis, this.verticalAxis }.Concat(this.Series).Where(n => n != null).GetEnumerator(); }
        }

        internal static void Redraw(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            RadCartesianChart chart = ((FrameworkElement)element).Parent as RadCartesianChart;
            if (chart != null)
            {
                chart.InvalidateVisual();
            }
        }

        internal void Pan(Vector delta)
        {
            this.PanOffset = new Point(
                Math.Min(0, Math.Max(this.plot.Width * (1 - this.Zoom.Width), this.PanOffset.X + delta.X)),
                Math.Min(0, Math.Max(this.plot.Height * (1 - this.Zoom.Height), this.PanOffset.Y + delta.Y)));
        }

        /// <summary>
        /// The series stack (CombineMode Stack): each bar starts where the previous series' bar of
        /// its category ends. The axis runs to Maximum (or the longest stack) in MajorStep steps.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            dc.DrawRectangle(Brushes.Transparent, null, new Rect(this.RenderSize));
            List<BarSeries> series = this.Series.Where(s => s.ItemsSource != null).ToList();
            // Categories always run down the vertical axis and values across, whatever
            // HorizontalAxis and VerticalAxis hold. In Telerik the axes decide, and a categorical
            // horizontal axis gives upright bars.
            List<object> categories = series.SelectMany(s => s.ItemsSource.Cast<object>().Select(n => s.Read(n, s.CategoryBinding))).Distinct().ToList();
            double[,] starts = new double[series.Count + 1, categories.Count];
            for (int k = 0; k < series.Count; k++)
            {
                for (int i = 0; i < categories.Count; i++)
                {
                    double value = series[k].ItemsSource.Cast<object>().Where(n => Equals(series[k].Read(n, series[k].CategoryBinding), categories[i])).Sum(n => Convert.ToDouble(series[k].Read(n, series[k].ValueBinding), CultureInfo.InvariantCulture));
                    // CombineMode is never read, so bars always stack end to end. In Telerik that
                    // property chooses between stacking and other ways of placing bars.
                    starts[k + 1, i] = starts[k, i] + value;
                }
            }

            LinearAxis axis = this.horizontalAxis as LinearAxis;
            double max = axis != null && axis.Maximum > 0 ? axis.Maximum : Math.Max(1, starts.Cast<double>().DefaultIfEmpty(0).Max());
            double step = axis != null && axis.MajorStep > max / 100 ? axis.MajorStep : max / 5;
            FormattedText title = axis == null || axis.Title == null ? null : this.Text(axis.Title);
            double labels = categories.Select(n => this.Text(n).Width + 8).DefaultIfEmpty(0).Max();
            double ticks = this.Text(0).Height + 4;
            this.plot = new Rect(labels, 6, Math.Max(0, this.ActualWidth - labels - 16), Math.Max(0, this.ActualHeight - 6 - ticks - (title == null ? 0 : title.Height + 4)));
            Func<double, double> x = v => this.plot.Left + this.PanOffset.X + (v / max * this.plot.Width * this.Zoom.Width);
            double slot = this.plot.Height * this.Zoom.Height / Math.Max(1, categories.Count);
            Pen grid = new Pen(Brushes.LightGray, 1);

            for (double v = 0; v <= max + (step / 1000); v += step)
            {
                if (x(v) >= this.plot.Left - 0.5 && x(v) <= this.plot.Right + 0.5)
                {
                    FormattedText tick = this.Text(Math.Round(v, 6));
                    dc.DrawLine(grid, new Point(x(v), this.plot.Top), new Point(x(v), this.plot.Bottom));
                    dc.DrawText(tick, new Point(x(v) - (tick.Width / 2), this.plot.Bottom + 2));
                }
            }

            if (title != null)
            {
                dc.DrawText(title, new Point(this.plot.Left + ((this.plot.Width - title.Width) / 2), this.plot.Bottom + ticks));
            }

            dc.DrawLine(new Pen(Brushes.Gray, 1), this.plot.TopLeft, this.plot.BottomLeft);
            dc.PushClip(new RectangleGeometry(new Rect(0, this.plot.Top, this.plot.Right, this.plot.Height)));
            for (int i = 0; i < categories.Count; i++)
            {
                double top = this.plot.Top + this.PanOffset.Y + (i * slot);
                FormattedText label = this.Text(categories[i]);
                dc.DrawText(label, new Point(this.plot.Left - 4 - label.Width, top + ((slot - label.Height) / 2)));
                for (int k = 0; k < series.Count; k++)
                {
                    double left = Math.Max(this.plot.Left, x(starts[k, i]));
                    dc.DrawRectangle(Palette[k % Palette.Length], null, new Rect(left, top + (slot * 0.15), Math.Max(0, x(starts[k + 1, i]) - left), slot * 0.7));
                }
            }

            dc.Pop();
        }

        private void Adopt(IEnumerable children)
        {
            foreach (FrameworkElement child in children ?? new object[0])
            {
                if (child != null && child.Parent == null)
                {
                    this.AddLogicalChild(child);
                }
            }

            this.InvalidateVisual();
        }

        private FormattedText Text(object value)
        {
            return new FormattedText(
                Convert.ToString(value, CultureInfo.CurrentCulture), CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch), this.FontSize, this.Foreground, VisualTreeHelper.GetDpi(this).PixelsPerDip);
        }
    }

    /// <summary>
    /// An axis of a RadCartesianChart; a change of its values redraws the chart.
    /// </summary>
    public abstract partial class CartesianAxis : FrameworkElement
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(object), typeof(CartesianAxis), new PropertyMetadata(null, RadCartesianChart.Redraw));

        public object Title
        {
            get { return this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }
    }

    /// <summary>
    /// An axis with one slot per distinct category, in the order the series give them.
    /// </summary>
    public partial class CategoricalAxis : CartesianAxis
    {
    }

    /// <summary>
    /// A value axis from 0 to Maximum with a tick every MajorStep; unset (0) values follow the data.
    /// </summary>
    public partial class LinearAxis : CartesianAxis
    {
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(double), typeof(LinearAxis), new PropertyMetadata(0.0, RadCartesianChart.Redraw));

        public static readonly DependencyProperty MajorStepProperty = DependencyProperty.Register(
            "MajorStep", typeof(double), typeof(LinearAxis), new PropertyMetadata(0.0, RadCartesianChart.Redraw));

        public double Maximum
        {
            get { return (double)this.GetValue(MaximumProperty); }
            set { this.SetValue(MaximumProperty, value); }
        }

        public double MajorStep
        {
            get { return (double)this.GetValue(MajorStepProperty); }
            set { this.SetValue(MajorStepProperty, value); }
        }
    }

    /// <summary>
    /// One bar per item of ItemsSource: CategoryBinding and ValueBinding name the item properties
    /// that give its category and its length.
    /// </summary>
    public partial class BarSeries : FrameworkElement
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(BarSeries), new PropertyMetadata(null, RadCartesianChart.Redraw));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)this.GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        public string CategoryBinding { get; set; }

        public string ValueBinding { get; set; }

        public ChartSeriesCombineMode CombineMode { get; set; }

        internal object Read(object item, string property)
        {
            return item.GetType().GetProperty(property).GetValue(item, null);
        }
    }

    /// <summary>
    /// Lets the user pan the chart by dragging it and zoom it with the mouse wheel.
    /// </summary>
    public partial class ChartPanAndZoomBehavior
    {
        private Point? last;

        /// <summary>
        /// Drag panning and wheel zoom always act on both axes. This stub has none of Telerik's
        /// PanMode, ZoomMode or DragMode properties to limit or change them.
        /// </summary>
        internal void Attach(RadCartesianChart chart)
        {
            chart.MouseLeftButtonDown += (s, e) => { this.last = e.GetPosition(chart); chart.CaptureMouse(); };
            chart.MouseLeftButtonUp += (s, e) => { this.last = null; chart.ReleaseMouseCapture(); };
            chart.MouseMove += (s, e) =>
            {
                if (this.last.HasValue)
                {
                    Point point = e.GetPosition(chart);
                    chart.Pan(point - this.last.Value);
                    this.last = point;
                }
            };
            chart.MouseWheel += (s, e) =>
            {
                double factor = e.Delta > 0 ? 1.25 : 0.8;
                chart.Zoom = new Size(Math.Max(1, chart.Zoom.Width * factor), Math.Max(1, chart.Zoom.Height * factor));
                chart.Pan(new Vector());
            };
        }
    }
}

namespace Telerik.Charting
{
    /// <summary>
    /// How bars of several series share a category: Stack puts them end to end.
    /// </summary>
    public enum ChartSeriesCombineMode
    {
        /// <summary>
        /// Only Stack is defined here; Telerik's enum also has None, Cluster and Stack100.
        /// </summary>
        Stack,
    }
}
