/*
 * Code-behind for a report diagram view: one handler opens a modal print preview of the diagram,
 * and another asks the view model to auto-fit the diagram whenever the control is resized.
 */
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Diagrams.Extensions;


using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for ReportDiagramView.xaml
    /// </summary>
    public partial class ReportDiagramView : UserControl
    {
        public ReportDiagramView()
        {
            InitializeComponent();
        }


        #region Print Function

        /// <summary>
        /// Builds a new RadWindow for each click, owned by the main window and centred over it,
        /// holding a print preview bound to diagramPreview; ShowDialog blocks until the 800x600
        /// fixed-size window closes.
        /// </summary>
        private void RadGeometryButton_Click(object sender, RoutedEventArgs e)
        {
            RadWindow window = new RadWindow();
            RadDiagramPrintPreview printPreview = new RadDiagramPrintPreview();
            printPreview.Diagram = this.diagramPreview;

            window.Header = "Print";
            window.Owner = Application.Current.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.Content = printPreview;
            window.ResizeMode = ResizeMode.NoResize;
            window.Width = 800;
            window.Height = 600;
            window.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Any resize sets DoDiagramAutoFit on a ReportContentViewModel data context; a DataContext
        /// of any other type or null is ignored.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.DataContext is ReportContentViewModel)
            {
                ReportContentViewModel vm = this.DataContext as ReportContentViewModel;
                vm.DoDiagramAutoFit = true;
            }
        }
    }
}
