// Stand-in for Telerik UI for WPF: Telerik.Windows.Documents.FormatProviders.OpenXml.Docx.DocxFormatProvider, written with the Open XML SDK.
namespace Telerik.Windows.Documents.FormatProviders.OpenXml.Docx
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Packaging;
    using Telerik.Windows.Documents.Model;
    using A = DocumentFormat.OpenXml.Drawing;
    using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
    using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
    using W = DocumentFormat.OpenXml.Wordprocessing;

    /// <summary>
    /// Writes a document as a Word file of A4 sections with one-inch margins.
    /// </summary>
    public class DocxFormatProvider
    {
        // A4 in twips, the text width between the margins, and twips and EMUs per device-independent pixel.
        private const int PageWidth = 11906;
        private const int PageHeight = 16838;
        private const int PageMargin = 1440;
        private const int TextWidth = PageWidth - (2 * PageMargin);
        private const int TwipsPerPixel = 15;
        private const long EmusPerPixel = 9525;

        private MainDocumentPart mainPart;
        private uint imageCount;

        public void Export(RadDocument document, Stream output)
        {
            // The package is built in memory, as it needs a stream it can read back.
            using (var buffer = new MemoryStream())
            {
                using (var word = WordprocessingDocument.Create(buffer, WordprocessingDocumentType.Document))
                {
                    this.mainPart = word.AddMainDocumentPart();
                    this.imageCount = 0;
                    var body = new W.Body();

                    for (var i = 0; i < document.Sections.Count; i++)
                    {
                        this.AddBlocks(body, document.Sections[i].Blocks);

                        // A section's page settings end it: in a paragraph of their own, or at the end of the body for the last one.
                        var properties = new W.SectionProperties(
                            new W.PageSize { Width = PageWidth, Height = PageHeight },
                            new W.PageMargin { Top = PageMargin, Bottom = PageMargin, Left = PageMargin, Right = PageMargin });
                        // Every section gets A4 portrait pages with one-inch margins, whatever
                        // orientation or size the box was given; Telerik writes each section's own
                        // page settings.
                        body.Append(i < document.Sections.Count - 1 ? new W.Paragraph(new W.ParagraphProperties(properties)) : (OpenXmlElement)properties);
                    }

                    this.mainPart.Document = new W.Document(body);
                }

                buffer.WriteTo(output);
            }
        }

        private static string ToHex(System.Windows.Media.Color color)
        {
            return string.Format("{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        private static T ToLine<T>(Border border)
            where T : W.BorderType, new()
        {
            // Word measures border lines in eighths of a point, six per device-independent pixel.
            return new T { Val = W.BorderValues.Single, Size = (uint)(border.Thickness * 6), Color = ToHex(border.Color) };
        }

        private void AddBlocks(OpenXmlElement parent, IList<Block> blocks)
        {
            for (var i = 0; i < blocks.Count; i++)
            {
                var paragraph = blocks[i] as Paragraph;
                var table = blocks[i] as Table;

                if (paragraph != null)
                {
                    parent.Append(this.ToParagraph(paragraph));
                }
                else if (table.Rows.Count > 0)
                {
                    parent.Append(this.ToTable(table));

                    // Word joins tables that touch, and a cell or section must end in a paragraph.
                    if (i == blocks.Count - 1 || blocks[i + 1] is Table)
                    {
                        parent.Append(new W.Paragraph());
                    }
                }
            }
        }

        private W.Paragraph ToParagraph(Paragraph paragraph)
        {
            var result = new W.Paragraph();

            foreach (var inline in paragraph.Inlines)
            {
                var image = inline as ImageInline;

                if (image == null)
                {
                    // Runs carry only their text, with no font, size or colour, so Word shows them
                    // in its default style.
                    result.Append(new W.Run(new W.Text(((Span)inline).Text ?? string.Empty) { Space = SpaceProcessingModeValues.Preserve }));
                }
                else if (image.Size.Width > 0 && image.Size.Height > 0)
                {
                    result.Append(new W.Run(this.ToDrawing(image)));
                }
            }

            return result;
        }

        private W.Table ToTable(Table table)
        {
            var properties = new W.TableProperties(new W.TableWidth { Width = "5000", Type = W.TableWidthUnitValues.Pct });

            if (table.Borders != null)
            {
                var border = table.Borders.All;
                properties.Append(new W.TableBorders(
                    ToLine<W.TopBorder>(border),
                    ToLine<W.LeftBorder>(border),
                    ToLine<W.BottomBorder>(border),
                    ToLine<W.RightBorder>(border),
                    ToLine<W.InsideHorizontalBorder>(border),
                    ToLine<W.InsideVerticalBorder>(border)));
            }

            if (table.Background.A != 0)
            {
                properties.Append(new W.Shading { Val = W.ShadingPatternValues.Clear, Fill = ToHex(table.Background) });
            }

            var columns = table.Rows.Max(r => r.Cells.Count);
            // Columns share the text width equally, e.g. 9026 twips over three columns gives 3008
            // each, instead of the column widths Telerik writes from the table's grid.
            var result = new W.Table(properties, new W.TableGrid(Enumerable.Range(0, columns).Select(c => new W.GridColumn { Width = (TextWidth / columns).ToString() })));

            foreach (var row in table.Rows)
            {
                var tableRow = new W.TableRow();

                foreach (var cell in row.Cells)
                {
                    var tableCell = new W.TableCell();
                    this.AddBlocks(tableCell, cell.Blocks);

                    if (!tableCell.HasChildren)
                    {
                        tableCell.Append(new W.Paragraph());
                    }

                    tableRow.Append(tableCell);
                }

                result.Append(tableRow);
            }

            return result;
        }

        private W.Drawing ToDrawing(ImageInline image)
        {
            var imagePart = this.mainPart.AddImagePart("image/" + image.Extension);
            imagePart.FeedData(new MemoryStream(image.Data));

            // An image wider than the text is shrunk to its width.
            var scale = System.Math.Min(1, TextWidth / TwipsPerPixel / image.Size.Width);
            var width = (long)(image.Size.Width * scale * EmusPerPixel);
            var height = (long)(image.Size.Height * scale * EmusPerPixel);
            this.imageCount++;

            var picture = new PIC.Picture(
                new PIC.NonVisualPictureProperties(
                    new PIC.NonVisualDrawingProperties { Id = this.imageCount, Name = "Image" + this.imageCount },
                    new PIC.NonVisualPictureDrawingProperties()),
                new PIC.BlipFill(new A.Blip { Embed = this.mainPart.GetIdOfPart(imagePart) }, new A.Stretch(new A.FillRectangle())),
                new PIC.ShapeProperties(
                    new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = width, Cy = height }),
                    new A.PresetGeometry { Preset = A.ShapeTypeValues.Rectangle }));

            return new W.Drawing(new DW.Inline(
                new DW.Extent { Cx = width, Cy = height },
                new DW.DocProperties { Id = this.imageCount, Name = "Image" + this.imageCount },
                new A.Graphic(new A.GraphicData(picture) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })));
        }
    }
}
