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

            // Owned by the main window.
            this.Owner = Application.Current.MainWindow;
        }
    }
}
