/*
 * Builds the console settings window from its markup, then makes the application's main window its
 * owner.
 */
using Telerik.Windows.Controls;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for CaldavioConsoleSettingsPane.xaml
    /// </summary>
    public partial class CaldavioConsoleSettingsPane : RadWindow
    {
        public CaldavioConsoleSettingsPane()
        {
            // Loads the markup, so it must run before any markup-declared control is used.
            this.InitializeComponent();

            this.Owner = System.Windows.Application.Current.MainWindow; 
        }
    }
}
