/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for CameraSettingsGridView.xaml
    /// </summary>
    public partial class CameraSettingsGridView : UserControl
    {
        public CameraSettingsGridView()
        {
            InitializeComponent();
        }
    }
}
