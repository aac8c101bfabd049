// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.RadWindow and its prompt types.
namespace Telerik.Windows.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// A WPF window whose caption is Header and whose owner may be given as any element of the
    /// owning window; Alert and Confirm show modal prompts.
    /// </summary>
    public partial class RadWindow : Window
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(object), typeof(RadWindow), new PropertyMetadata(null, (d, e) => ((Window)d).Title = Convert.ToString(e.NewValue)));

        public object Header
        {
            get { return this.GetValue(HeaderProperty); }
            set { this.SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the owner; a window that is not shown (or already closed) leaves none.
        /// </summary>
        public new ContentControl Owner
        {
            get
            {
                return base.Owner;
            }

            set
            {
                Window window = value as Window ?? (value == null ? null : Window.GetWindow(value));
                base.Owner = window != null && window != this && PresentationSource.FromVisual(window) != null ? window : null;
            }
        }

        public static void Alert(object content)
        {
            Alert(new DialogParameters { Content = content });
        }

        public static void Alert(DialogParameters parameters)
        {
            Prompt(parameters, "Alert", false);
        }

        public static void Confirm(object content, EventHandler<WindowClosedEventArgs> closed)
        {
            RadWindow window = Prompt(new DialogParameters { Content = content }, "Confirm", true);
            if (closed != null)
            {
                closed(window, new WindowClosedEventArgs { DialogResult = window.DialogResult });
            }
        }

        /// <summary>
        /// Sizes the window to its content unless a caller gave it a size.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            if (double.IsNaN(this.Width) && double.IsNaN(this.Height))
            {
                this.SizeToContent = SizeToContent.WidthAndHeight;
            }

            base.OnSourceInitialized(e);
        }

        private static RadWindow Prompt(DialogParameters parameters, string header, bool confirm)
        {
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            DockPanel panel = new DockPanel { Margin = new Thickness(12), MinWidth = 260 };
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(new ContentPresenter { Content = parameters.Content, MaxWidth = 480, Margin = new Thickness(0, 0, 0, 12) });
            RadWindow window = new RadWindow
            {
                Header = header,
                Content = panel,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = parameters.Owner ?? Application.Current.MainWindow,
            };
            AddButton(window, buttons, "OK", true, false);
            if (confirm)
            {
                AddButton(window, buttons, "Cancel", false, true);
            }

            window.ShowDialog();
            return window;
        }

        private static void AddButton(RadWindow window, Panel buttons, string text, bool result, bool isCancel)
        {
            RadButton button = new RadButton { Content = text, IsDefault = result, IsCancel = isCancel, MinWidth = 75, Margin = new Thickness(6, 0, 0, 0) };
            button.Click += (s, e) => window.DialogResult = result;
            buttons.Children.Add(button);
        }
    }

    /// <summary>
    /// What RadWindow.Alert shows and over which window.
    /// </summary>
    public partial class DialogParameters
    {
        public object Content { get; set; }

        public ContentControl Owner { get; set; }
    }

    /// <summary>
    /// The answer a prompt window closed with: true for OK, false when cancelled or closed.
    /// </summary>
    public partial class WindowClosedEventArgs : EventArgs
    {
        public bool? DialogResult { get; internal set; }
    }
}
