/*
 * Wraps either a report-content or a bandwidth-report view model under a header. Each constructor
 * sets only one of the two, and the other stays null.
 */
using NetworkDesignTool.Model;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.TreeView;

namespace NetworkDesignTool.ViewModel
{
    public class ReportGroupViewModel : ViewModelBase
    {
        private string header;
     
        public ReportContentViewModel ReportContent { get; set; }
        public ReportBandwidthViewModel ReportBandwidth { get; set; }

        public ReportGroupViewModel(ReportContentViewModel content)
        {
            ReportContent = content;
        }

        public ReportGroupViewModel(ReportBandwidthViewModel content)
        {
            ReportBandwidth = content;
        }

        /// <summary>
        /// The header notifies only when its value changes, so assigning the same text again does
        /// not refresh bindings.
        /// </summary>
        public string Header
        {
            get
            {
                return header;
            }
            set
            {
                if (header != value)
                {
                    header = value;
                    OnPropertyChanged("Header");
                }
            }
        }
    }
}
