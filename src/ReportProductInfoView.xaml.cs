/*
 * Builds printable and exportable reports from the product list of the view's
 * ReportContentViewModel. The PDF export, the Word export and the print preview all start from
 * CreateDocument, which turns each product into a bordered summary table, a grey detail table and
 * a spacer table. The two exports then call PrepareDocument to lay the document out in pages, and
 * a Telerik format provider writes it to the chosen file. The Excel export writes the
 * productInfoListView grid as HTML instead: ElementExporting styles the cells, and ElementExported
 * appends a grey detail row after each item row. Printing wraps the document in a read-only paged
 * RadRichTextBox inside a modal preview window, where combo boxes change the page orientation and
 * size before the Print button is pressed.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Microsoft.Win32;

using NetworkDesignTool.Common;
using NetworkDesignTool.Lang;
using NetworkDesignTool.Model;
using NetworkDesignTool.ViewModel;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.RichTextBoxUI;
using Telerik.Windows.Documents;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.UI;

#endregion

namespace NetworkDesignTool
{
    /// <summary>
    /// Interaction logic for ReportProductInfoView.xaml
    /// </summary>
    public partial class ReportProductInfoView
    {
        /// <summary>
        /// Maps an export kind to its SaveFileDialog filter string. It is filled once in the
        /// constructor and read by the export handlers with the fixed keys "PDF", "WORD" and
        /// "EXCEL", so renaming a key here means changing the matching lookup.
        /// </summary>
        private Dictionary<string, string> filterDictionary;
        
        #region constructor

        public ReportProductInfoView()
        {
            InitializeComponent();
            filterDictionary = new Dictionary<string, string>();
            filterDictionary.Add("PDF", "Adobe PDF Document (*.pdf)|*.pdf");
            filterDictionary.Add("WORD", "Word Document (*.docx)|*.docx");
            filterDictionary.Add("EXCEL", "Excel Document (*.xls)|*.xls");
        }

        #endregion

        #region private methods

        /// <summary>
        /// Asks for a target file and returns without writing anything if the dialog is not
        /// confirmed. Otherwise it builds a new document from the current view model and writes it
        /// as PDF.
        /// </summary>
        private void ExportPdf(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog();
            dialog.Filter = filterDictionary["PDF"];

            if (!dialog.ShowDialog().Value)
            {
                return;
            }

            // The using block disposes the file stream after export, including when Export throws.
            using (var stream = dialog.OpenFile())
            {
                var document = this.CreateDocument();
                // The document is measured and arranged before export so that the provider
                // receives a paged layout rather than an unmeasured model.
                this.PrepareDocument(document);
                var provider = new Telerik.Windows.Documents.FormatProviders.Pdf.PdfFormatProvider();
                provider.Export(document, stream);
            }
        }

        /// <summary>
        /// Follows the same steps as ExportPdf, with the DOCX provider in place of the PDF
        /// provider.
        /// </summary>
        private void ExportWord(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog();
            dialog.Filter = filterDictionary["WORD"];

            if (!dialog.ShowDialog().Value)
            {
                return;
            }

            using (var stream = dialog.OpenFile())
            {
                var document = this.CreateDocument();
                this.PrepareDocument(document);
                var provider = new Telerik.Windows.Documents.FormatProviders.OpenXml.Docx.DocxFormatProvider();
                provider.Export(document, stream);
            }
        }

        /// <summary>
        /// Unlike the other exports, this exports the on-screen grid rather than a RadDocument, so
        /// the grid's current columns shape the output.
        /// </summary>
        private void ExportExcel(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog();
            dialog.Filter = filterDictionary["EXCEL"];

            if (!dialog.ShowDialog().Value)
            {
                return;
            }

            // Removing each handler before adding it keeps exactly one subscription per handler.
            // Without this, a second export would write every detail row twice.
            this.productInfoListView.ElementExporting -= this.ElementExporting;
            this.productInfoListView.ElementExporting += this.ElementExporting;

            this.productInfoListView.ElementExported -= this.ElementExported;
            this.productInfoListView.ElementExported += this.ElementExported;

            using (var stream = dialog.OpenFile())
            {
                var options = new GridViewExportOptions();
                // The grid writes HTML markup, which is what lets ElementExported inject raw table
                // rows. The file receives the .xls extension from the dialog filter.
                options.Format = Telerik.Windows.Controls.ExportFormat.Html;
                options.ShowColumnHeaders = true;
                options.Encoding = System.Text.Encoding.UTF8;

                // The second column is hidden only while Export runs and is shown again right
                // after it.
                this.productInfoListView.Columns[1].IsVisible = false;
                this.productInfoListView.Export(stream, options);
                this.productInfoListView.Columns[1].IsVisible = true;
            }
        }

        /// <summary>
        /// Opens the preview modally. Nothing is printed until the Print button inside the preview
        /// window is clicked.
        /// </summary>
        private void Print(object sender, RoutedEventArgs e)
        {
            var richTextBox = this.CreateRadRichTextBox(sender, e);
            var previewWindow = CreatePreviewWindow(richTextBox);

            previewWindow.ShowDialog();
        }

        /// <summary>
        /// The sender and e arguments are not used. PrepareDocument is not called on this path; the
        /// paged rich text box displays the document as built.
        /// </summary>
        private RadRichTextBox CreateRadRichTextBox(object sender, RoutedEventArgs e)
        {
            var radRichTextBox = new RadRichTextBox()
            {
                IsReadOnly = true,
                LayoutMode = DocumentLayoutMode.Paged,
                IsSelectionEnabled = false,
                IsSpellCheckingEnabled = false,
                Document = CreateDocument(),
            };

            return radRichTextBox;
        }

        /// <summary>
        /// Static because it touches only the rich text box passed in. Every control it creates
        /// acts on that box.
        /// </summary>
        private static RadWindow CreatePreviewWindow(RadRichTextBox rtb)
        {
            var printButton = new RadButton()
            {
                Content = "Print",
                Margin = new Thickness(10, 0, 10, 0),
                FontWeight = FontWeights.Bold,
                Width = 80,
            };

            printButton.Click += (s, e) =>
            {
                // Prints the rich text box's document under the job name "MyDocument" using
                // PrintMode.Native.
                rtb.Print("MyDocument", PrintMode.Native);
            };

            var panel = new StackPanel()
            {
                Height = 26,
                Orientation = Orientation.Horizontal,
                Margin = new Thickness(10),
            };

            panel.Children.Add(new RadRichTextBoxStatusBar()
            {
                AssociatedRichTextBox = rtb,
                Margin = new Thickness(20, 0, 10, 0),
            });

            panel.Children.Add(new TextBlock()
            {
                Text = "Orientation:",
                Margin = new Thickness(10, 0, 3, 0),
                VerticalAlignment = VerticalAlignment.Center,
            });

            var itemsOrientation = new[] { "Portrait", "Landscape" };
            var radComboBoxPageOrientation = new RadComboBox()
            {
                ItemsSource = itemsOrientation,
                SelectedIndex = 0,
            };

            panel.Children.Add(radComboBoxPageOrientation);

            radComboBoxPageOrientation.SelectionChanged += (s, e) =>
            {
                // The item text is parsed case-insensitively into PageOrientation, so the strings
                // "Portrait" and "Landscape" must match enum member names. For example, picking
                // index 1 parses "Landscape" to PageOrientation.Landscape.
                rtb.ChangeSectionPageOrientation((PageOrientation)Enum.Parse(typeof(PageOrientation), radComboBoxPageOrientation.Items[radComboBoxPageOrientation.SelectedIndex].ToString(), true));
            };

            panel.Children.Add(new TextBlock()
            {
                Text = "Size:",
                Margin = new Thickness(10, 0, 3, 0),
                VerticalAlignment = VerticalAlignment.Center,
            });

            // SelectedIndex 4 starts the box on "A4". It is set before the SelectionChanged
            // handler is attached below, so the page size is changed only by a later user
            // selection.
            var itemsSize = new[] { "A0", "A1", "A2", "A3", "A4", "A5", "Letter" };
            var radComboBoxPageSize = new RadComboBox()
            {
                ItemsSource = itemsSize,
                Height = 25,
                SelectedIndex = 4,
            };

            panel.Children.Add(radComboBoxPageSize);

            radComboBoxPageSize.SelectionChanged += (s, e) =>
            {
                // The chosen text is parsed into PaperTypes, and PaperTypeConverter.ToSize turns
                // that into the size applied to the section. Each entry in itemsSize must
                // therefore name a PaperTypes member.
                rtb.ChangeSectionPageSize(PaperTypeConverter.ToSize((PaperTypes)Enum.Parse(typeof(PaperTypes), radComboBoxPageSize.Items[radComboBoxPageSize.SelectedIndex].ToString(), true)));
            };

            panel.Children.Add(printButton);

            var grid = new Grid();
            // Row 0 sizes to the toolbar panel, and row 1 takes the remaining height for the rich
            // text box.
            grid.RowDefinitions.Add(new RowDefinition() { Height = System.Windows.GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());

            grid.Children.Add(panel);
            grid.Children.Add(rtb);

            Grid.SetRow(rtb, 1);

            // Owned by the application's main window and centred on it. Print calls ShowDialog, so
            // the preview blocks until it is closed.
            var previewWindow = new RadWindow()
            {
                Content = grid,
                Width = 900,
                Height = 600,
                Header = "Print Preview",
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };

            return previewWindow;
        }

        /// <summary>
        /// Header cells are written bold. Every other exported element is centred.
        /// </summary>
        private void ElementExporting(object sender, GridViewElementExportingEventArgs e)
        {
            if (e.Element == ExportElement.HeaderRow)
            {
                e.FontWeight = FontWeights.Bold;
            }
            else
            {
                e.TextAlignment = TextAlignment.Center;
            }
        }

        /// <summary>
        /// Runs after each grid element is written. For data rows bound to a BaseItemInfo, it
        /// writes one extra HTML row listing that item's details.
        /// </summary>
        private void ElementExported(object sender, GridViewElementExportedEventArgs e)
        {
            if (e.Element == ExportElement.Row)
            {
                BaseItemInfo info = e.Context as BaseItemInfo;

                if (info != null)
                {
                    // The colspan is the grid's column count minus two. For example, a grid with 8
                    // columns gives colspan 6.
                    e.Writer.Write("<tr><td style=\"background-color:#CCC;\" colspan=\"{0}\">", (sender as RadGridView).Columns.Count - 2);
                    
                    // Applies the same property filter as AddItemTables: the value is non-null,
                    // there is at least one DisplayAttribute, and the group is neither
                    // "BrowsableFalse" nor "Product Info".
                    foreach (PropertyInfo p in info.GetType().GetProperties())
                    {
                        var value = p.GetValue(info, null);
                        var attributes = p.GetCustomAttributes(typeof(DisplayAttribute), false);

                        if (value != null && attributes.Count() > 0)
                        {                            
                            var attribute = attributes[0] as DisplayAttribute;

                            if (!attribute.GroupName.Equals("BrowsableFalse") && !attribute.GroupName.Equals("Product Info"))
                            {
                                string name;

                                // The label is localised through the resource manager only when
                                // the attribute's ResourceType is Resources; otherwise the raw
                                // Name is written. AddItemTables always uses the raw Name.
                                if (attribute.ResourceType == typeof(Resources))
                                {
                                    name = Lang.Resources.ResourceManager.GetString(attribute.Name, Lang.Resources.Culture);
                                }
                                else
                                {
                                    name = attribute.Name;
                                }

                                e.Writer.WriteLine(string.Format("<b>[{0}] {1}</b> : {2} <br />", attribute.GroupName, name, value));
                            }
                        }
                    }

                    e.Writer.WriteLine();
                }
            }
        }

        /// <summary>
        /// Expects DataContext to be a ReportContentViewModel and rebuilds the whole document from
        /// its ProductList on every call. Exports and print therefore always reflect the current
        /// list.
        /// </summary>
        private RadDocument CreateDocument()
        {
            var viewModel = this.DataContext as ReportContentViewModel;

            // These filters fix the order of the report: CMS, encoder, IP camera, NVR, CALDAVIO, SWNVR,
            // then switch. Items of any other device type are left out of the document.
            var cmsList = viewModel.ProductList.Where(n => n.DeviceType == Common.DataType.FilterCategory.CMS);
            var encoderList = viewModel.ProductList.Where(n => n.DeviceType == Common.DataType.FilterCategory.ENCODER);
            var ipCamList = viewModel.ProductList.Where(n => n.DeviceType == Common.DataType.FilterCategory.IPCAMERA);
            var nvrList = viewModel.ProductList.Where(n => n.DeviceType == Common.DataType.FilterCategory.NVR);
            var caldavioList = viewModel.ProductList.Where(n => n.DeviceType == Common.DataType.FilterCategory.CALDAVIO);
            var swnvrList = viewModel.ProductList.Where(n => n.DeviceType == Common.DataType.FilterCategory.SWNVR);
            var switchList = viewModel.ProductList.Where(n => n.DeviceType == Common.DataType.FilterCategory.SWITCH);

            // All tables go into one section, one after another, in the category order set by the
            // calls below.
            var document = new RadDocument();
            var section = new Section();
            document.Sections.Add(section);

            AddItemTables(cmsList, section);
            AddItemTables(encoderList, section);
            AddItemTables(ipCamList, section);
            AddItemTables(nvrList, section);
            AddItemTables(caldavioList, section);
            AddItemTables(swnvrList, section);
            AddItemTables(switchList, section);

            return document;
        }

        /// <summary>
        /// For each item, adds three blocks to the section in this order: a two-row summary table
        /// (Type, Model, Count), a grey table with one row per displayed property, and a one-cell
        /// spacer table.
        /// </summary>
        private void AddItemTables(IEnumerable<BaseItemInfo> itemList, Section section)
        {
            foreach (var info in itemList)
            {
                var table = new Table();
                // Only the summary table gets a 2-unit single black border. The detail and spacer
                // tables get no borders set here.
                table.Borders = new TableBorders(new Telerik.Windows.Documents.Model.Border(2, Telerik.Windows.Documents.Model.BorderStyle.Single, System.Windows.Media.Colors.Black));
                section.Blocks.Add(table);

                var headerRow = new TableRow();

                var headerDeviceTypeCell = new TableCell();
                this.AddCellValue(headerDeviceTypeCell, "Type");
                headerRow.Cells.Add(headerDeviceTypeCell);

                var headerModelCell = new TableCell();
                this.AddCellValue(headerModelCell, "Model");
                headerRow.Cells.Add(headerModelCell);

                var headerCountCell = new TableCell();
                this.AddCellValue(headerCountCell, "Count");
                headerRow.Cells.Add(headerCountCell);

                table.Rows.Add(headerRow);

                var valueRow = new TableRow();
                var valueDeviceTypeCell = new TableCell();
                this.AddCellValue(valueDeviceTypeCell, info.DeviceType);
                valueRow.Cells.Add(valueDeviceTypeCell);

                var valueModelCell = new TableCell();
                this.AddCellValue(valueModelCell, info.ModelName);
                valueRow.Cells.Add(valueModelCell);

                var valueCountCell = new TableCell();
                // The count is written with the default ToString formatting.
                this.AddCellValue(valueCountCell, info.TotalCount.ToString());
                valueRow.Cells.Add(valueCountCell);

                table.Rows.Add(valueRow);

                var detailTable = new Table();
                section.Blocks.Add(detailTable);
                // RGB 204,204,204 is the same grey as the #CCC background used in the Excel detail
                // rows.
                detailTable.Background = System.Windows.Media.Color.FromRgb(204, 204, 204);

                // Detail rows follow the order in which GetProperties returns the item's public
                // properties. Only the first DisplayAttribute of each property is read.
                foreach (PropertyInfo p in info.GetType().GetProperties())
                {
                    var value = p.GetValue(info, null);
                    var attributes = p.GetCustomAttributes(typeof(DisplayAttribute), false);

                    if (value != null && attributes.Count() > 0)
                    {
                        var attribute = attributes[0] as DisplayAttribute;

                        if (!attribute.GroupName.Equals("BrowsableFalse") && !attribute.GroupName.Equals("Product Info"))
                        {
                            var row = new TableRow();
                            var detailTableCell = new TableCell();
                            // The label uses attribute.Name as written, without the resource
                            // lookup that the Excel export performs.
                            this.AddCellValue(detailTableCell, "[" + attribute.GroupName + "] " + attribute.Name + " : " + value.ToString());

                            row.Cells.Add(detailTableCell);
                            detailTable.Rows.Add(row);
                        }
                    }
                }

                // A one-cell table holding a single space, used to separate one item's tables from
                // the next.
                var subTable = new Table();
                section.Blocks.Add(subTable);

                var subRow = new TableRow();
                var spacerCell = new TableCell();
                this.AddCellValue(spacerCell, " ");
                subRow.Cells.Add(spacerCell);

                subTable.Rows.Add(subRow);

            }
        }

        /// <summary>
        /// Switches to paged layout, measures against the largest document size, then arranges at
        /// the desired size from the origin. Both export handlers call this before handing the
        /// document to a provider.
        /// </summary>
        private void PrepareDocument(RadDocument document)
        {
            document.LayoutMode = DocumentLayoutMode.Paged;
            document.Measure(RadDocument.MAX_DOCUMENT_SIZE);
            document.Arrange(new RectangleF(PointF.Empty, document.DesiredSize));
        }
        
        /// <summary>
        /// Each call appends a new paragraph to the cell, so calling it twice on one cell stacks
        /// two lines. A null value is shown as "N/A".
        /// </summary>
        private void AddCellValue(TableCell cell, string value)
        {
            var paragraph = new Paragraph();
            cell.Blocks.Add(paragraph);
            var span = new Span();
            span.Text = value == null ? "N/A" : value;
            paragraph.Inlines.Add(span);
        }
        #endregion        

        /// <summary>
        /// Sets the sixth grid column (index 5) to show two decimal places followed by a pound
        /// sign. For example, 1234.5 appears as "1,234.50£" under a culture that groups with
        /// commas.
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            var column = productInfoListView.Columns[5] as GridViewDataColumn;
            column.DataFormatString = "{0:N2}£";
        }        
    }
}
