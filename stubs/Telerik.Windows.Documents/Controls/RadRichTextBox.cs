// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.RadRichTextBox, showing its document through WPF's FlowDocumentReader.
namespace Telerik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Telerik.Windows.Documents.UI;
    using Model = Telerik.Windows.Documents.Model;

    /// <summary>
    /// Shows a RadDocument page by page, as the reader does by default, and prints it. The stand-in
    /// only shows documents: IsReadOnly, IsSelectionEnabled, IsSpellCheckingEnabled and LayoutMode
    /// (always Paged) change nothing.
    /// </summary>
    public class RadRichTextBox : FlowDocumentReader
    {
        private Model.RadDocument document;
        private Model.PageOrientation pageOrientation;
        private Size pageSize = Model.PaperTypeConverter.ToSize(Model.PaperTypes.A4);

        public bool IsReadOnly { get; set; }

        public bool IsSelectionEnabled { get; set; }

        public bool IsSpellCheckingEnabled { get; set; }

        public Model.DocumentLayoutMode LayoutMode { get; set; }

        public new Model.RadDocument Document
        {
            get
            {
                return this.document;
            }

            set
            {
                this.document = value;
                // The view is a copy built at this point, so later changes to the RadDocument show
                // only when Document is set again or a page setting changes, whereas Telerik's box
                // follows edits made to its document.
                base.Document = this.CreateFlowDocument();
            }
        }

        public void ChangeSectionPageOrientation(Model.PageOrientation orientation)
        {
            // The orientation is kept by this box for all sections and is not written into the
            // document, so the format providers never see it; Telerik's method changes the
            // orientation of the current section in the document itself.
            this.pageOrientation = orientation;
            base.Document = this.CreateFlowDocument();
        }

        /// <summary>
        /// Sets the paper size; the page orientation decides which side is the width.
        /// </summary>
        public void ChangeSectionPageSize(Size size)
        {
            this.pageSize = size;
            base.Document = this.CreateFlowDocument();
        }

        /// <summary>
        /// Prints the document's pages in the chosen orientation through WPF's print dialog, under
        /// the given name.
        /// </summary>
        public void Print(string documentName, PrintMode mode)
        {
            var dialog = new PrintDialog();
            dialog.PrintTicket.PageOrientation = this.pageOrientation == Model.PageOrientation.Landscape
                ? System.Printing.PageOrientation.Landscape
                : System.Printing.PageOrientation.Portrait;

            if (dialog.ShowDialog() == true)
            {
                // The mode argument is ignored and a fresh copy of the document always goes
                // through WPF's print dialog, while Telerik chooses the way of printing by that
                // mode.
                dialog.PrintDocument(((IDocumentPaginatorSource)this.CreateFlowDocument()).DocumentPaginator, documentName);
            }
        }

        private static void AddBlocks(BlockCollection target, IEnumerable<Model.Block> blocks)
        {
            foreach (var block in blocks)
            {
                var paragraph = block as Model.Paragraph;

                if (paragraph != null)
                {
                    var result = new Paragraph { Margin = new Thickness(0) };

                    foreach (var inline in paragraph.Inlines)
                    {
                        var image = inline as Model.ImageInline;
                        result.Inlines.Add(image == null
                            ? new Run(((Model.Span)inline).Text)
                            : (Inline)new InlineUIContainer(new Image
                            {
                                Source = BitmapFrame.Create(new MemoryStream(image.Data), BitmapCreateOptions.None, BitmapCacheOption.OnLoad),
                                Width = image.Size.Width,
                                Height = image.Size.Height,
                            }));
                    }

                    target.Add(result);
                }
                else
                {
                    target.Add(CreateTable((Model.Table)block));
                }
            }
        }

        private static Table CreateTable(Model.Table source)
        {
            // Each cell draws its right and bottom line, the table its left and top line.
            var border = source.Borders?.All;
            var brush = border == null ? null : new SolidColorBrush(border.Color);
            var result = new Table
            {
                CellSpacing = 0,
                Background = source.Background.A == 0 ? null : new SolidColorBrush(source.Background),
                BorderBrush = brush,
                BorderThickness = new Thickness(border?.Thickness ?? 0, border?.Thickness ?? 0, 0, 0),
            };
            var rows = new TableRowGroup();
            result.RowGroups.Add(rows);

            foreach (var row in source.Rows)
            {
                var tableRow = new TableRow();

                foreach (var cell in row.Cells)
                {
                    var tableCell = new TableCell
                    {
                        Padding = new Thickness(4),
                        BorderBrush = brush,
                        BorderThickness = new Thickness(0, 0, border?.Thickness ?? 0, border?.Thickness ?? 0),
                    };
                    AddBlocks(tableCell.Blocks, cell.Blocks);
                    tableRow.Cells.Add(tableCell);
                }

                rows.Rows.Add(tableRow);
            }

            return result;
        }

        private FlowDocument CreateFlowDocument()
        {
            var landscape = this.pageOrientation == Model.PageOrientation.Landscape;
            var result = new FlowDocument
            {
                PageWidth = landscape ? Math.Max(this.pageSize.Width, this.pageSize.Height) : Math.Min(this.pageSize.Width, this.pageSize.Height),
                PageHeight = landscape ? Math.Min(this.pageSize.Width, this.pageSize.Height) : Math.Max(this.pageSize.Width, this.pageSize.Height),
                PagePadding = new Thickness(96),
                ColumnWidth = double.PositiveInfinity,
                FontFamily = new FontFamily("Verdana"),
                FontSize = 12,
            };

            foreach (var section in this.document.Sections)
            {
                var part = new Section { BreakPageBefore = result.Blocks.Count > 0 };
                AddBlocks(part.Blocks, section.Blocks);
                result.Blocks.Add(part);
            }

            return result;
        }
    }
}
