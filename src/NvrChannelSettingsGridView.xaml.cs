/*
 * Code-behind for a WPF user control defined in XAML; the constructor's InitializeComponent call
 * builds the markup, and the class adds no behaviour beyond that.
 */
using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.Model;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.TreeView;
using NetworkDesignTool.DataAccess;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for NvrChannelSettingsGridView.xaml
    /// </summary>
    public partial class NvrChannelSettingsGridView : UserControl
    {
        public NvrChannelSettingsGridView()
        {
            InitializeComponent();
        }
    }
}
