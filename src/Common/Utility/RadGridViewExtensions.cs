/*
 * Exports and prints a Telerik grid by way of the grid's own HTML export. Xls writes that HTML
 * straight into the chosen file, while Pdf, Word and the print preview parse the HTML rows back
 * into a RadDocument built by CreateDocument. HtmlOptions is shared so that both paths get the
 * same UTF-8 text with the header row, which CreateDocument takes as the first table row.
 */
namespace NetworkDesignTool.Common.Utility
{
    #region

    using System.IO;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Win32;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Documents.FormatProviders.OpenXml.Docx;
    using Telerik.Windows.Documents.FormatProviders.Pdf;
    using Telerik.Windows.Documents.Model;
    using Telerik.Windows.Documents.UI;

    #endregion

    /// <summary>
    /// Export and print of a grid as it shows: hidden columns stay out.
    /// </summary>
    public static class RadGridViewExtensions
    {
        /// <summary>
        /// Asks where to save, then writes Xls as the grid's HTML table (which Excel opens as a
        /// sheet) and Pdf or Word as a document of the grid's rows.
        /// </summary>
        public static void Export(this RadGridView grid, ExportSettings settings)
        {
            // Any format other than Pdf or Word, Xls included, falls through to the Excel filter.
            var dialog = new SaveFileDialog();
            if (settings.Format == NetworkDesignTool.ExportFormat.Pdf)
            {
                dialog.Filter = "Adobe PDF Document (*.pdf)|*.pdf";
            }
            else if (settings.Format == NetworkDesignTool.ExportFormat.Word)
            {
                dialog.Filter = "Word Document (*.docx)|*.docx";
            }
            else
            {
                dialog.Filter = "Excel Document (*.xls)|*.xls";
            }

            // ShowDialog returns a nullable bool, so both a cancel (false) and a null result end
            // the export with no file written.
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            // OpenFile creates or overwrites the chosen file, and the using closes it once the
            // provider or grid has written.
            using (Stream stream = dialog.OpenFile())
            {
                if (settings.Format == NetworkDesignTool.ExportFormat.Pdf)
                {
                    new PdfFormatProvider().Export(CreateDocument(grid, settings), stream);
                }
                else if (settings.Format == NetworkDesignTool.ExportFormat.Word)
                {
                    new DocxFormatProvider().Export(CreateDocument(grid, settings), stream);
                }
                else
                {
                    // The .xls file holds the same HTML table that CreateDocument parses, not a
                    // binary workbook.
                    grid.Export(stream, HtmlOptions());
                }
            }
        }

        /// <summary>
        /// Shows the grid's rows as pages in a modal window with a Print button.
        /// </summary>
        public static void PrintPreview(this RadGridView grid, PrintSettings settings)
        {
            // The document is built once, when the preview opens, and does not follow later
            // changes to the grid.
            var richTextBox = new RadRichTextBox
            {
                IsReadOnly = true,
                LayoutMode = DocumentLayoutMode.Paged,
                Document = CreateDocument(grid, settings),
            };

            var printButton = new RadButton { Content = "Print", Width = 80, Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Left };
            printButton.Click += (s, e) => richTextBox.Print("DeviceList", PrintMode.Native);

            var panel = new DockPanel();
            // The button is docked at the top before the box is added, so the rich text box, as
            // last child, fills the remaining space.
            DockPanel.SetDock(printButton, Dock.Top);
            panel.Children.Add(printButton);
            panel.Children.Add(richTextBox);

            new RadWindow
            {
                Content = panel,
                Width = 900,
                Height = 600,
                Header = "Print Preview",
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            }.ShowDialog();
        }

        private static GridViewExportOptions HtmlOptions()
        {
            return new GridViewExportOptions
            {
                Format = Telerik.Windows.Controls.ExportFormat.Html,
                ShowColumnHeaders = true,
                Encoding = Encoding.UTF8,
            };
        }

        /// <summary>
        /// Reads the grid back from its HTML export, one table row per grid row. The header row
        /// goes in a table of its own so that it takes the header colour.
        /// </summary>
        private static RadDocument CreateDocument(RadGridView grid, PrintSettings settings)
        {
            // The grid writes its header and rows in UTF-8, and the bytes are decoded back to text
            // for the regexes below.
            var stream = new MemoryStream();
            grid.Export(stream, HtmlOptions());
            string html = Encoding.UTF8.GetString(stream.ToArray());

            var borders = new TableBorders(new Telerik.Windows.Documents.Model.Border(BorderStyle.Single));
            var header = new Table { Borders = borders, Background = settings.HeaderBackground };
            var rows = new Table { Borders = borders, Background = settings.RowBackground };
            const RegexOptions Options = RegexOptions.Singleline | RegexOptions.IgnoreCase;
            // Singleline lets the dot cross line breaks, and the lazy match stops each row at its
            // nearest closing tr tag.
            foreach (Match row in Regex.Matches(html, "<tr[^>]*>(.*?)</tr>", Options))
            {
                // The first row matched goes into header and every later one into rows; with three
                // tr matches, header holds one row and rows two.
                var tableRow = new TableRow();
                // Both td and th are matched, so header cells and data cells are read the same
                // way.
                foreach (Match cell in Regex.Matches(row.Groups[1].Value, "<t[dh][^>]*>(.*?)</t[dh]>", Options))
                {
                    var paragraph = new Paragraph();
                    // Inner tags are stripped, entities decoded and whitespace trimmed; for
                    // example "<b>A &amp; B</b> " becomes "A & B".
                    paragraph.Inlines.Add(new Span { Text = WebUtility.HtmlDecode(Regex.Replace(cell.Groups[1].Value, "<[^>]*>", string.Empty)).Trim() });
                    var tableCell = new TableCell();
                    tableCell.Blocks.Add(paragraph);
                    tableRow.Cells.Add(tableCell);
                }
                (header.Rows.Count == 0 ? header : rows).Rows.Add(tableRow);
            }

            // Both tables go into one section with the header first; if no row matched, both
            // tables stay empty.
            var section = new Section();
            section.Blocks.Add(header);
            section.Blocks.Add(rows);
            var document = new RadDocument();
            document.Sections.Add(section);
            return document;
        }
    }
}
