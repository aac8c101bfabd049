using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.Model;
using Telerik.Windows.Controls;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for CmsSettingsPane.xaml
    /// </summary>
    public partial class CmsSettingsPane : RadWindow
    {
        public CmsSettingsPane()
        {
            InitializeComponent();

            // Owned by the main window. The cast relies on MainWindow being a ContentControl,
            // which every Window is.
            this.Owner = (ContentControl)Application.Current.MainWindow;
        }
    }
}
