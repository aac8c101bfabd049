using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;

namespace NetworkDesignTool.Common
{
    /// <summary>
    /// A borderless window, placed by its Top and Left, that stacks notices and lets each one go
    /// after a few seconds. It hides when the last one has gone.
    /// </summary>
    public class GrowlNotifiactions : Window
    {
        private static readonly TimeSpan ShowTime = TimeSpan.FromSeconds(4);

        private readonly StackPanel panel = new StackPanel();

        public GrowlNotifiactions()
        {
            this.WindowStyle = WindowStyle.None;
            this.AllowsTransparency = true;
            this.Background = Brushes.Transparent;
            this.ResizeMode = ResizeMode.NoResize;
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.ShowInTaskbar = false;
            this.ShowActivated = false;
            this.Content = this.panel;
        }

        public void AddNotification(Notification notification)
        {
            var image = new Image { Width = 32, Height = 32, Margin = new Thickness(0, 0, 8, 0), VerticalAlignment = VerticalAlignment.Top };
            // Bound like XAML would, so a missing icon leaves the space empty.
            image.SetBinding(Image.SourceProperty, new Binding("ImageUrl") { Source = notification });

            var text = new StackPanel { MaxWidth = 280 };
            text.Children.Add(new TextBlock { Text = notification.Title, FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap });
            text.Children.Add(new TextBlock { Text = notification.Message, TextWrapping = TextWrapping.Wrap });

            var row = new StackPanel { Orientation = Orientation.Horizontal };
            row.Children.Add(image);
            row.Children.Add(text);

            var notice = new Border
            {
                Child = row,
                Background = Brushes.WhiteSmoke,
                BorderBrush = Brushes.Gray,
                BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(4),
                Padding = new Thickness(8),
                Margin = new Thickness(0, 0, 0, 4),
            };
            this.panel.Children.Add(notice);

            // Owned by the main window, so it stays above it and closes with it.
            if (this.Owner == null && Application.Current.MainWindow != this)
            {
                this.Owner = Application.Current.MainWindow;
            }
            this.Show();

            var timer = new DispatcherTimer { Interval = ShowTime };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                this.panel.Children.Remove(notice);
                if (this.panel.Children.Count == 0)
                {
                    this.Hide();
                }
            };
            timer.Start();
        }
    }
}
