// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.RadDocking with its split containers, pane groups and panes.
namespace Telerik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Xml.Linq;
    using Telerik.Windows.Controls.Docking;

    /// <summary>
    /// Docks its split containers to its sides by InitialPosition, each with a resize thumb, fills
    /// the rest with DocumentHost and shows floating containers in windows of their own.
    /// </summary>
    public partial class RadDocking : DockPanel
    {
        public static readonly DependencyProperty SerializationTagProperty = DependencyProperty.RegisterAttached(
            "SerializationTag", typeof(string), typeof(RadDocking), new PropertyMetadata(null));

        private List<RadSplitContainer> containers = new List<RadSplitContainer>();

        public RadDocking()
        {
            this.Loaded += (s, e) => this.containers.ForEach(c => c.Refresh());
        }

        public object DocumentHost { get; set; }

        public static string GetSerializationTag(DependencyObject element)
        {
            return (string)element.GetValue(SerializationTagProperty);
        }

        public static void SetSerializationTag(DependencyObject element, string value)
        {
            element.SetValue(SerializationTagProperty, value);
        }

        /// <summary>
        /// Rebuilds the containers, groups and selection that a saved layout describes, moving the
        /// panes into them by SerializationTag; panes the layout does not name are dropped.
        /// </summary>
        public void LoadLayout(Stream source)
        {
            XElement layout = XDocument.Load(source).Root;
            RadSplitContainer host = this.DocumentHost as RadSplitContainer;
            List<RadPane> panes = this.containers.Concat(host == null ? new RadSplitContainer[0] : new[] { host }).SelectMany(c => c.Panes()).ToList();
            foreach (RadSplitContainer container in this.containers)
            {
                container.CloseWindow();
            }

            panes.ForEach(p => ((ItemsControl)p.Parent).Items.Remove(p));
            Dictionary<string, RadPane> tagged = panes.Where(p => GetSerializationTag(p) != null).ToDictionary(GetSerializationTag);
            XElement hostLayout = layout.Elements("DocumentHost").Elements("RadSplitContainer").FirstOrDefault();
            if (hostLayout != null)
            {
                this.DocumentHost = LoadContainer(hostLayout, tagged);
            }

            this.Rebuild(layout.Elements("SplitContainers").Elements("RadSplitContainer").Select(e => LoadContainer(e, tagged)).ToList());
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.Rebuild(this.Children.OfType<RadSplitContainer>().ToList());
        }

        private static RadSplitContainer LoadContainer(XElement element, Dictionary<string, RadPane> panes)
        {
            RadSplitContainer container = new RadSplitContainer();
            string position = (string)element.Attribute("Dock") ?? (string)element.Attribute("InitialPosition");
            if (position != null)
            {
                container.InitialPosition = (DockState)Enum.Parse(typeof(DockState), position);
            }

            container.Width = Number(element, "Width") ?? double.NaN;
            container.FloatingBounds = new Rect(Number(element, "FloatingX") ?? 100, Number(element, "FloatingY") ?? 100, Number(element, "FloatingWidth") ?? 400, Number(element, "FloatingHeight") ?? 300);
            foreach (XElement item in element.Elements("Items").Elements("RadPaneGroup"))
            {
                RadPaneGroup group = new RadPaneGroup();
                foreach (string tag in item.Elements("Items").Elements("RadPane").Select(p => (string)p.Attribute("SerializationTag")))
                {
                    RadPane pane;
                    if (tag != null && panes.TryGetValue(tag, out pane))
                    {
                        group.Items.Add(pane);
                    }
                }

                group.SelectedIndex = (int)(Number(item, "SelectedIndex") ?? 0);
                container.Items.Add(group);
                group.Refresh();
            }

            return container;
        }

        private static double? Number(XElement element, string name)
        {
            string value = (string)element.Attribute(name);
            return value == null ? (double?)null : double.Parse(value, CultureInfo.InvariantCulture);
        }

        private void Rebuild(List<RadSplitContainer> list)
        {
            this.containers = list;
            this.Children.Clear();
            foreach (RadSplitContainer container in list)
            {
                container.Docking = this;
                if (container.InitialPosition == DockState.FloatingDockable)
                {
                    // A floating container keeps this DataContext while it has no window.
                    container.SetBinding(DataContextProperty, new Binding("DataContext") { Source = this });
                    container.Refresh();
                    continue;
                }

                // DockState's docked members have Dock's values.
                Dock dock = (Dock)container.InitialPosition;
                int sign = dock == Dock.Left ? 1 : -1;
                // The stub's resize thumb only sets Width, with a floor of 20, and only for left
                // or right docking, whereas Telerik's RadDocking also docks containers to the top
                // and bottom and resizes them in height.
                Thumb thumb = new Thumb { Width = 4, Cursor = Cursors.SizeWE };
                thumb.SetBinding(VisibilityProperty, new Binding("Visibility") { Source = container });
                thumb.DragDelta += (s, e) => container.Width = Math.Max(20, container.ActualWidth + (sign * e.HorizontalChange));
                SetDock(container, dock);
                SetDock(thumb, dock);
                this.Children.Add(container);
                this.Children.Add(thumb);
            }

            UIElement host = this.DocumentHost as UIElement;
            if (host != null)
            {
                this.Children.Add(host);
            }
        }
    }

    /// <summary>
    /// Stacks its pane groups; it hides when none of them shows. A floating one shows in a window
    /// at FloatingBounds.
    /// </summary>
    public partial class RadSplitContainer : ItemsControl
    {
        public RadSplitContainer()
        {
            // The stub stacks the pane groups in equal rows of a single column with no splitters
            // between them, whereas Telerik's RadSplitContainer lays its items out by its
            // Orientation and lets the user resize them.
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(UniformGrid));
            panel.SetValue(UniformGrid.ColumnsProperty, 1);
            this.ItemsPanel = new ItemsPanelTemplate(panel);
        }

        public DockState InitialPosition { get; set; }

        internal RadDocking Docking { get; set; }

        internal Rect FloatingBounds { get; set; } = new Rect(100, 100, 400, 300);

        internal IEnumerable<RadPane> Panes()
        {
            return this.Items.OfType<RadPaneGroup>().SelectMany(g => g.Items.OfType<RadPane>()).ToList();
        }

        /// <summary>
        /// Shows the container while any group in it shows; a floating one opens or closes its
        /// window, and closing that window hides its panes.
        /// </summary>
        internal void Refresh()
        {
            bool visible = this.Items.OfType<UIElement>().Any(i => i.Visibility == Visibility.Visible);
            this.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            if (this.Docking == null || this.InitialPosition != DockState.FloatingDockable)
            {
                return;
            }

            Window window = this.Parent as Window;
            if (visible && window == null && this.Docking.IsLoaded)
            {
                Rect bounds = this.FloatingBounds;
                window = new Window { Content = this, Left = bounds.X, Top = bounds.Y, Width = bounds.Width, Height = bounds.Height, WindowStyle = WindowStyle.ToolWindow, ShowInTaskbar = false };
                window.Owner = Window.GetWindow(this.Docking);
                window.Closed += (s, e) =>
                {
                    if (window.Content != null)
                    {
                        window.Content = null;
                        this.Panes().ToList().ForEach(p => p.IsHidden = true);
                    }
                };
                window.Show();
            }
            else if (!visible)
            {
                this.CloseWindow();
            }
        }

        internal void CloseWindow()
        {
            Window window = this.Parent as Window;
            if (window != null)
            {
                window.Content = null;
                window.Close();
            }
        }
    }

    /// <summary>
    /// Tabs of panes; it hides when all its panes are hidden and keeps a shown pane selected.
    /// </summary>
    public partial class RadPaneGroup : TabControl
    {
        internal void Refresh()
        {
            List<RadPane> shown = this.Items.OfType<RadPane>().Where(p => !p.IsHidden).ToList();
            if (shown.Count > 0 && !shown.Contains(this.SelectedItem))
            {
                this.SelectedItem = shown[0];
            }

            this.Visibility = shown.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            (this.Parent as RadSplitContainer)?.Refresh();
        }
    }

    /// <summary>
    /// A tab of a pane group; IsHidden (two-way by default) takes it out of its group, and so does
    /// the close button its header shows while CanUserClose.
    /// </summary>
    public partial class RadPane : TabItem
    {
        public static readonly DependencyProperty IsHiddenProperty = DependencyProperty.Register(
            "IsHidden", typeof(bool), typeof(RadPane), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsHiddenChanged));

        public static readonly DependencyProperty CanUserCloseProperty = DependencyProperty.Register(
            "CanUserClose", typeof(bool), typeof(RadPane), new PropertyMetadata(true));

        private static readonly DataTemplate ClosableHeader = (DataTemplate)XamlReader.Parse(
            "<DataTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">"
            + "<DataTemplate.Resources><BooleanToVisibilityConverter x:Key=\"Visible\" /></DataTemplate.Resources><DockPanel>"
            + "<Button DockPanel.Dock=\"Right\" Content=\"\u00D7\" Command=\"ApplicationCommands.Close\" Margin=\"6,0,0,0\" Padding=\"3,0\" BorderThickness=\"0\" Background=\"Transparent\" "
            + "Visibility=\"{Binding CanUserClose, RelativeSource={RelativeSource AncestorType=TabItem}, Converter={StaticResource Visible}}\" />"
            + "<ContentPresenter Content=\"{Binding}\" VerticalAlignment=\"Center\" /></DockPanel></DataTemplate>");

        public RadPane()
        {
            this.HeaderTemplate = ClosableHeader;
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, (s, e) => this.IsHidden = true));
        }

        public bool IsHidden
        {
            get { return (bool)this.GetValue(IsHiddenProperty); }
            set { this.SetValue(IsHiddenProperty, value); }
        }

        public bool CanUserClose
        {
            get { return (bool)this.GetValue(CanUserCloseProperty); }
            set { this.SetValue(CanUserCloseProperty, value); }
        }

        private static void OnIsHiddenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RadPane pane = (RadPane)d;
            pane.Visibility = pane.IsHidden ? Visibility.Collapsed : Visibility.Visible;
            (pane.Parent as RadPaneGroup)?.Refresh();
        }
    }
}

namespace Telerik.Windows.Controls.Docking
{
    /// <summary>
    /// Where a split container goes; the docked members share System.Windows.Controls.Dock's values.
    /// </summary>
    public enum DockState
    {
        /// <summary>
        /// The stub's DockState has only DockedLeft, DockedRight and FloatingDockable, whereas
        /// Telerik's also has DockedTop and DockedBottom, among others.
        /// </summary>
        DockedLeft = 0,
        DockedRight = 2,
        FloatingDockable,
    }
}
