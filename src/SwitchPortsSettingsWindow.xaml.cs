/*
 * Code-behind for a Telerik RadWindow dialog whose OK and Cancel buttons close it with
 * DialogResult true or false.
 */
namespace NetworkDesignTool
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for SwitchPortsSettingsWindow.xaml
    /// </summary>
    public partial class SwitchPortsSettingsWindow : Telerik.Windows.Controls.RadWindow
    {
        public SwitchPortsSettingsWindow()
        {
            // Builds the XAML-declared content; it runs before the Owner assignment.
            InitializeComponent();

            // A null MainWindow leaves no owner.
            this.Owner = System.Windows.Application.Current.MainWindow;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Set before Close so code reading DialogResult after the window closes sees true.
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
