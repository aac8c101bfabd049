// Stand-in for Telerik UI for WPF: Telerik.Windows.Documents.FormatProviders.Pdf.PdfFormatProvider, written with PDFsharp.
namespace Telerik.Windows.Documents.FormatProviders.Pdf
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using PdfSharp.Drawing;
    using PdfSharp.Fonts;
    using PdfSharp.Pdf;
    using Telerik.Windows.Documents.Model;

    /// <summary>
    /// Writes a document as A4 pages: each section starts a page, paragraphs and table rows move
    /// to the next page when they do not fit, and table cells hold the text of their paragraphs.
    /// </summary>
    public class PdfFormatProvider
    {
        // Page margin and cell padding in points; a device-independent pixel is 0.75 points.
        private const double Margin = 72;
        private const double Padding = 4;
        private const double PointsPerPixel = 0.75;

        private PdfDocument pdf;
        private XGraphics graphics;
        private XFont font;
        private double width;
        private double bottom;
        private double y;

        static PdfFormatProvider()
        {
            // PDFsharp's core build finds fonts such as Arial in the Windows font folder.
            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
        }

        public void Export(RadDocument document, Stream output)
        {
            this.pdf = new PdfDocument();
            this.font = new XFont("Arial", 9);

            foreach (var section in document.Sections)
            {
                this.NewPage();

                foreach (var block in section.Blocks)
                {
                    this.WriteBlock(block);
                }
            }

            this.graphics?.Dispose();
            this.pdf.Save(output, false);
        }

        private static string TextOf(Paragraph paragraph)
        {
            return string.Concat(paragraph.Inlines.OfType<Span>().Select(s => s.Text));
        }

        private static XColor ToXColor(System.Windows.Media.Color color)
        {
            return XColor.FromArgb(color.A, color.R, color.G, color.B);
        }

        private void NewPage()
        {
            this.graphics?.Dispose();
            var page = this.pdf.AddPage();
            this.graphics = XGraphics.FromPdfPage(page);
            this.width = page.Width.Point - (2 * Margin);
            this.bottom = page.Height.Point - Margin;
            this.y = Margin;
        }

        /// <summary>
        /// Starts a new page when the height does not fit under y and the page is not empty.
        /// </summary>
        private void Reserve(double height)
        {
            if (this.y + height > this.bottom && this.y > Margin)
            {
                this.NewPage();
            }
        }

        private void WriteBlock(Block block)
        {
            var paragraph = block as Paragraph;

            if (paragraph != null)
            {
                foreach (var inline in paragraph.Inlines)
                {
                    var image = inline as ImageInline;

                    if (image != null)
                    {
                        this.WriteImage(image);
                    }
                    else
                    {
                        this.WriteLines(this.Wrap(((Span)inline).Text, this.width), Margin);
                    }
                }
            }
            else
            {
                this.WriteTable((Table)block);
            }
        }

        private void WriteLines(IList<string> lines, double x)
        {
            foreach (var line in lines)
            {
                this.Reserve(this.font.GetHeight());
                this.graphics.DrawString(line, this.font, XBrushes.Black, x, this.y, XStringFormats.TopLeft);
                this.y += this.font.GetHeight();
            }
        }

        private void WriteImage(ImageInline image)
        {
            var imageWidth = image.Size.Width * PointsPerPixel;
            var imageHeight = image.Size.Height * PointsPerPixel;

            // An image of no size (e.g. a chart that was never laid out) is left out.
            if (imageWidth <= 0 || imageHeight <= 0)
            {
                return;
            }

            if (imageWidth > this.width)
            {
                imageHeight *= this.width / imageWidth;
                imageWidth = this.width;
            }

            this.Reserve(imageHeight);
            this.graphics.DrawImage(XImage.FromStream(new MemoryStream(image.Data)), Margin, this.y, imageWidth, imageHeight);
            this.y += imageHeight;
        }

        private void WriteTable(Table table)
        {
            if (table.Rows.Count == 0)
            {
                return;
            }

            var pen = table.Borders == null ? null : new XPen(ToXColor(table.Borders.All.Color), table.Borders.All.Thickness * PointsPerPixel);
            var brush = table.Background.A == 0 ? null : new XSolidBrush(ToXColor(table.Background));
            var cellWidth = this.width / table.Rows.Max(r => r.Cells.Count);

            foreach (var row in table.Rows)
            {
                var cells = row.Cells
                    .Select(c => c.Blocks.OfType<Paragraph>().SelectMany(p => this.Wrap(TextOf(p), cellWidth - (2 * Padding))).ToList())
                    .ToList();
                var height = (cells.Max(c => c.Count) * this.font.GetHeight()) + (2 * Padding);
                this.Reserve(height);
                var top = this.y;

                for (var i = 0; i < cells.Count; i++)
                {
                    var x = Margin + (i * cellWidth);

                    if (pen != null || brush != null)
                    {
                        this.graphics.DrawRectangle(pen, brush, x, top, cellWidth, height);
                    }

                    this.y = top + Padding;
                    this.WriteLines(cells[i], x + Padding);
                }

                this.y = top + height;
            }
        }

        /// <summary>
        /// Breaks the text into lines that fit the width, at the last space where there is one.
        /// </summary>
        private IList<string> Wrap(string text, double maxWidth)
        {
            var lines = new List<string>();
            var line = string.Empty;

            foreach (var c in text ?? string.Empty)
            {
                if (line.Length > 0 && this.graphics.MeasureString(line + c, this.font).Width > maxWidth)
                {
                    var space = line.LastIndexOf(' ');
                    lines.Add(space > 0 ? line.Substring(0, space) : line);
                    line = space > 0 ? line.Substring(space + 1) : string.Empty;
                }

                line += c;
            }

            lines.Add(line);
            return lines;
        }
    }
}
