/*
 * Code-behind for a Telerik RadWindow that loads its XAML content and then makes the application's
 * main window its owner.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for CameraSettingsPane.xaml
    /// </summary>
    public partial class CameraSettingsPane : RadWindow
    {
        public CameraSettingsPane()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
        }
    }
}
