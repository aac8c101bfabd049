/*
 * Code-behind for a Telerik RadWindow that builds its XAML content and sets the application's main
 * window as its owner.
 */
using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.Common;
using NetworkDesignTool.Common.DataType;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace NetworkDesignTool {
    public partial class EditColorsWindow : RadWindow {    
        public EditColorsWindow() {
            this.InitializeComponent();
            this.Owner = Application.Current.MainWindow;
        }
    }
}
