/*
 * A Telerik dialog window defined by its XAML; the constructor loads that markup and sets the main
 * window as owner.
 */
using Telerik.Windows.Controls;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for SwitchSettingsPane.xaml
    /// </summary>
    public partial class SwitchSettingsPane : RadWindow
    {
        public SwitchSettingsPane()
        {
            this.InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
        }
    }
}
