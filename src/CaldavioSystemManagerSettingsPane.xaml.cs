/*
 * A Telerik dialog window defined entirely by its XAML; the constructor loads the markup and makes
 * the main window its owner.
 */
using Telerik.Windows.Controls;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for CaldavioSystemManagerSettingsPane.xaml
    /// </summary>
    public partial class CaldavioSystemManagerSettingsPane : RadWindow
    {
        public CaldavioSystemManagerSettingsPane()
        {
            this.InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
        }
    }
}
