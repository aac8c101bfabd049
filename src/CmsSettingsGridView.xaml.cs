/*
 * Code-behind for a WPF user control whose layout and bindings come entirely from its XAML; the
 * constructor only calls InitializeComponent to build that markup.
 */
using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.Model;
using Telerik.Windows.Controls;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for CmsSettingsGridView.xaml
    /// </summary>
    public partial class CmsSettingsGridView : UserControl
    {
        public CmsSettingsGridView()
        {
            InitializeComponent();
        }
    }
}
