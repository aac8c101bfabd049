using Telerik.Windows.Controls;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for NvrChannelSettingsPane.xaml
    /// </summary>
    public partial class NvrChannelSettingsPane : RadWindow
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NvrChannelSettingsPane()
        {
            this.InitializeComponent();

            // Uses whichever window is the application's main window when this pane is
            // constructed.
            this.Owner = System.Windows.Application.Current.MainWindow; 
        }
    }
}
