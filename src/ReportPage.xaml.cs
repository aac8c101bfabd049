using System.Windows;
using System.Windows.Controls;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for ReportPage.xaml
    /// </summary>
    public partial class ReportPage : UserControl
    {
        /// <summary>
        /// This page has no code-behind logic beyond loading its XAML.
        /// </summary>
        public ReportPage()
        {
            InitializeComponent();
        }
    
	}
}
