/*
 * A Telerik dialog window whose controls and bindings all come from its XAML; the code only loads
 * that markup and sets the owner window.
 */
using Telerik.Windows.Controls;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for CaldavioMediaGatewaySettingsPane.xaml
    /// </summary>
    public partial class CaldavioMediaGatewaySettingsPane : RadWindow
    {
        public CaldavioMediaGatewaySettingsPane()
        {
            this.InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
        }
    }
}
