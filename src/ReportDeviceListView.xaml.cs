/*
 * Code-behind for a Telerik grid of report devices: after initialization it hides two columns, and
 * its export and print handlers share one pattern of hiding the button column, handing the grid to
 * Telerik's export or print preview with fixed colours, then restoring that column's earlier
 * visibility.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

using NetworkDesignTool.ViewModel;
using NetworkDesignTool.Model;
using NetworkDesignTool.Common.Utility;

//gridview
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

//export & print
using System.Windows.Resources;
using Telerik.Windows.Controls.Docking;
using Telerik.Windows.Controls.Diagrams;
using System.Windows.Markup;
using System.Xaml;
using Telerik.Windows.Diagrams.Core;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.UI;


namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for ReportDeviceListView.xaml
    /// </summary>
    public partial class ReportDeviceListView : UserControl
    {
        public ReportDeviceListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Columns are indexed by position, so the hidden columns depend on the column order
        /// declared in the XAML; reordering columns there would hide different ones.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            //Hide Pin Configuration
            this.deviceListView.Columns[8].IsVisible = false;
            this.deviceListView.Columns[9].IsVisible = false;
        }

        #region Export/Print function

        /// <summary>
        /// ExportExcel, ExportPdf and ExportWord differ only in the ExportFormat they pass to
        /// Export.
        /// </summary>
        private void ExportExcel(object sender, RoutedEventArgs e)
        {
            Export(ExportFormat.Xls);
        }

        private void ExportPdf(object sender, RoutedEventArgs e)
        {
            Export(ExportFormat.Pdf);
        }

        private void ExportWord(object sender, RoutedEventArgs e)
        {
            Export(ExportFormat.Word);
        }

        /// <summary>
        /// Does nothing when the grid has no items, so no empty file is produced.
        /// </summary>
        private void Export(ExportFormat selectedFormat)
        {
            if (deviceListView.Items.Count > 0)
            {
                //Column1 - Button Column [Actions]
                bool originalVisibilityOfButtonActionsColumn = deviceListView.Columns[1].IsVisible; // temporarily store original visibility status
                deviceListView.Columns[1].IsVisible = false; // hide the button column [Actions] for print and export

                // All three colours are fully opaque (alpha 255): a light grey group header, a
                // darker grey column header and a pale tinted row background.
                deviceListView.Export(new ExportSettings
                {
                    GroupHeaderBackground = Color.FromArgb(255, 216, 216, 216),
                    HeaderBackground = Color.FromArgb(255, 127, 127, 127),
                    RowBackground = Color.FromArgb(255, 251, 247, 255),
                    Format = selectedFormat
                });
                // The saved value is put back rather than forcing true, so a column the user had
                // already hidden stays hidden.
                deviceListView.Columns[1].IsVisible = originalVisibilityOfButtonActionsColumn; //restore original visibility status
            }
        }

        /// <summary>
        /// Same hide-and-restore steps as Export, but it opens Telerik's print preview with the
        /// same colours and sets no file format.
        /// </summary>
        private void Print(object sender, RoutedEventArgs e)
        {
            if (deviceListView.Items.Count > 0)
            {
                //Column1 - Button Column [Actions]
                bool originalVisibilityOfButtonActionsColumn = deviceListView.Columns[1].IsVisible; // temporarily store original visibility status
                deviceListView.Columns[1].IsVisible = false; // hide the button column [Actions] for print and export

                deviceListView.PrintPreview(new PrintSettings
                {
                    GroupHeaderBackground = Color.FromArgb(255, 216, 216, 216),
                    HeaderBackground = Color.FromArgb(255, 127, 127, 127),
                    RowBackground = Color.FromArgb(255, 251, 247, 255),
                });
                deviceListView.Columns[1].IsVisible = originalVisibilityOfButtonActionsColumn; //restore original visibility status
            }
        }
        #endregion


    }
}
