/*
 * Code-behind for a bandwidth report view that prints or exports the chart element together with a
 * per-device bandwidth table. Each button handler calls Export with a format key, and the key
 * picks a save-dialog filter from filterDictionary. Once the user picks a file, the key also
 * selects a branch that either builds a Telerik RadDocument or writes the chart alone as an
 * ExcelML image. A document export runs CreateDocument, which adds a chart-image section and then
 * a table section built from the view model's AllData. PrepareDocument then lays the document out
 * in pages before the PDF or DOCX provider writes it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using NetworkDesignTool.Model;
using NetworkDesignTool.ViewModel;
using Telerik.Charting;
using Telerik.Windows.Documents.FormatProviders.OpenXml.Docx;
using Telerik.Windows.Documents.FormatProviders.Pdf;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Media.Imaging;

namespace NetworkDesignTool
{
    public partial class ReportBandwidthView
    {
        /// <summary>
        /// Maps the format keys used by the export handlers to SaveFileDialog filter strings;
        /// Export reads it with the indexer, so a key not added here throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> filterDictionary;

        public ReportBandwidthView()
        {
            this.InitializeComponent();

            this.filterDictionary = new Dictionary<string, string>();
            this.filterDictionary.Add("PDF", "Adobe PDF Document (*.pdf)|*.pdf");
            this.filterDictionary.Add("WORD", "Word Document (*.docx)|*.docx");
            this.filterDictionary.Add("EXCEL", "Excel Worksheet (*.xlsx)|*.xlsx");
        }

        private void ExportPdf(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Export("PDF");
        }

        private void ExportWord(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Export("WORD");
        }

        private void ExportExcel(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Export("EXCEL");
        }

        private void Print(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            // ShowDialog returns a nullable bool, and anything other than true ends the method
            // before the chart visual is printed.
            if (!printDialog.ShowDialog().Value) return;

            printDialog.PrintVisual(this.chart, "dalbeRex Network Design Tool");
        }

        private void Export(string selectedFormat)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The filter holds a single entry, so the dialog offers only the requested format's
            // extension.
            saveFileDialog.Filter = this.filterDictionary[selectedFormat];
            if (!saveFileDialog.ShowDialog().Value) return;

            // OpenFile creates or truncates the chosen file, and the using block closes it after
            // whichever branch writes to it, even if the export throws.
            using (Stream stream = saveFileDialog.OpenFile())
            {
                if (selectedFormat == "PDF")
                {
                    RadDocument docPDF = this.CreateDocument();
                    this.PrepareDocument(docPDF);
                    PdfFormatProvider providerPDF = new PdfFormatProvider();
                    providerPDF.Export(docPDF, stream);
                }
                else if (selectedFormat == "WORD")
                {
                    RadDocument docWord = this.CreateDocument();
                    this.PrepareDocument(docWord);
                    DocxFormatProvider providerWord = new DocxFormatProvider();
                    providerWord.Export(docWord, stream);
                }
                else if (selectedFormat == "EXCEL")
                {
                    // This branch writes only the chart as an image; the device table is not part
                    // of the Excel output.
                    this.chart.ExportToExcelMLImage(stream);
                }
            }
        }

        /// <summary>
        /// The chart section is added before the table section, so the image comes before the table
        /// in the exported file.
        /// </summary>
        private RadDocument CreateDocument()
        {
            RadDocument doc = new RadDocument();
            this.CreateChartDocumentPart(doc);
            this.CreateGridDocumentPart(doc);
            return doc;
        }

        private void PrepareDocument(RadDocument document)
        {
            document.LayoutMode = DocumentLayoutMode.Paged;
            // The document is measured against the maximum document size and then arranged at the
            // resulting desired size, which lays out its pages before a format provider exports
            // it.
            document.Measure(RadDocument.MAX_DOCUMENT_SIZE);
            document.Arrange(new RectangleF(PointF.Empty, document.DesiredSize));
        }

        private void CreateChartDocumentPart(RadDocument document)
        {
            Section section = new Section();
            Paragraph paragraph = new Paragraph();

            using (MemoryStream stream = new MemoryStream())
            {
                this.ExportPNGToImage(this.chart, stream);

                // The sizes come from the chart's current on-screen layout, so they match how the
                // chart is displayed when the export runs.
                double width = this.chart.ActualWidth;
                double height = this.chart.ActualHeight;

                // 如果照片宽度大于625像素,则等比收缩
                if (width > 625)
                {
                    width = 625;
                    // Height is scaled by the same factor as width to keep the aspect ratio; for
                    // example, a 1250x500 chart becomes 625x250, while narrower charts keep their
                    // size.
                    height = this.chart.ActualHeight * width / this.chart.ActualWidth;
                }

                // The image inline is built from the PNG stream inside the using block, before the
                // stream is disposed.
                ImageInline imageInline = new ImageInline(stream, new System.Windows.Size(width, height), "png");
                paragraph.Inlines.Add(imageInline);
                section.Blocks.Add(paragraph);
                document.Sections.Add(section);
            }
        }

        private void CreateGridDocumentPart(RadDocument document)
        {
            // The DataContext must be a ReportBandwidthViewModel; otherwise the cast yields null
            // and reading AllData below throws.
            var viewModel = this.DataContext as ReportBandwidthViewModel;

            Table table = new Table();
            table.Borders = new TableBorders(new Border(BorderStyle.Single));
            Section section = new Section();
            section.Blocks.Add(table);
            document.Sections.Add(section);

            // The header texts are fixed English strings and are not taken from the localized
            // resources.
            TableRow headerRow = new TableRow();

            TableCell headerCell1 = new TableCell();
            this.AddCellValue(headerCell1, "DeviceName");
            headerRow.Cells.Add(headerCell1);

            TableCell headerCell2 = new TableCell();
            this.AddCellValue(headerCell2, "InBound");
            headerRow.Cells.Add(headerCell2);

            TableCell headerCell3 = new TableCell();
            this.AddCellValue(headerCell3, "OutBound");
            headerRow.Cells.Add(headerCell3);

            TableCell headerCell4 = new TableCell();
            this.AddCellValue(headerCell4, "Total");
            headerRow.Cells.Add(headerCell4);

            table.Rows.Add(headerRow);

            // Adds one row per report entry in AllData order; an empty collection leaves only the
            // header row.
            foreach (BandwidthStatisticsReport data in viewModel.AllData)
            {
                var row = new TableRow();
                var deviceName = new TableCell();
                this.AddCellValue(deviceName, data.DeviceName);
                row.Cells.Add(deviceName);

                var inbound = new TableCell();
                // The "F" format with the invariant culture gives two decimals and a period
                // separator, so 12.5 becomes "12.50".
                this.AddCellValue(inbound, data.BandwidthInboundMbps.ToString("F", CultureInfo.InvariantCulture));
                row.Cells.Add(inbound);

                var outBound = new TableCell();
                this.AddCellValue(outBound, data.BandwidthOutboundMbps.ToString("F", CultureInfo.InvariantCulture));
                row.Cells.Add(outBound);

                // The total is inbound plus outbound; for example, 12.5 + 3.25 gives 15.75, which
                // is written as "15.75".
                double total = data.BandwidthInboundMbps + data.BandwidthOutboundMbps;

                var totalCell = new TableCell();
                this.AddCellValue(totalCell, total.ToString("F", CultureInfo.InvariantCulture));
                row.Cells.Add(totalCell);

                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Wraps the text in a span inside a new paragraph, because table cells hold block content
        /// rather than plain text.
        /// </summary>
        private void AddCellValue(TableCell cell, string value)
        {
            Paragraph paragraph = new Paragraph();
            cell.Blocks.Add(paragraph);
            Span span = new Span();
            span.Text = value;
            paragraph.Inlines.Add(span);
        }

        /// <summary>
        /// Renders the element into the stream as PNG through the image export extension, using
        /// WPF's PngBitmapEncoder.
        /// </summary>
        private void ExportPNGToImage(System.Windows.FrameworkElement element, Stream stream)
        {
            element.ExportToImage(stream, new System.Windows.Media.Imaging.PngBitmapEncoder());
        }
    }
}
