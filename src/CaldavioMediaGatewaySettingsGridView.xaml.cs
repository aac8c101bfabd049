using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for CaldavioMediaGatewaySettingsGridView.xaml
    /// </summary>
    public partial class CaldavioMediaGatewaySettingsGridView : UserControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CaldavioMediaGatewaySettingsGridView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Restricts the multiple selection of none connected devices to 72
        /// which is the intended device capacity of the Immix Media Gateway.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">Selection Change event args</param>
        private void gridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // Count() here gives the same number as the Count property used in the loop below.
            if (gridView.SelectedItems.Count() > 72)
            {
                // The alert appears once per over-limit change, before the selection is trimmed.
                RadWindow.Alert("You can connect to 72 devices with MediaGateway");

                while(gridView.SelectedItems.Count > 72)
                {
                    // Trims from the end of the collection. With 75 selected, the last three
                    // entries are dropped, leaving 72. If this raises SelectionChanged again, the
                    // count is already within the limit, so no second alert appears.
                    gridView.SelectedItems.RemoveAt(gridView.SelectedItems.Count - 1);
                }
            }
        }
    }
}
