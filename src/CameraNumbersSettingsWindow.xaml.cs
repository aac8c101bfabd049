using System.Windows;
using Telerik.Windows.Controls;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for CameraNumbersSettingsWindow.xaml
    /// </summary>
    public partial class CameraNumbersSettingsWindow : RadWindow
    {
        public CameraNumbersSettingsWindow()
        {
            this.InitializeComponent();
            this.Owner = Application.Current.MainWindow;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // The caller applies SelectedNumber only when DialogResult is true.
            this.DialogResult = true;
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
