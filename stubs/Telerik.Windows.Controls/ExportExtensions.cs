// Stand-in for Telerik UI for WPF: the image export extensions of Telerik.Windows.Media.Imaging.
namespace Telerik.Windows.Media.Imaging
{
    using System;
    using System.IO;
    using System.IO.Packaging;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Writes an element as it shows on screen into an image or into an Excel workbook.
    /// </summary>
    public static partial class ExportExtensions
    {
        private const string Relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        private const string Drawing = "<xdr:wsDr xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"" + Relationships + "\">"
            + "<xdr:oneCellAnchor><xdr:from><xdr:col>0</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>0</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:from><xdr:ext cx=\"{0}\" cy=\"{1}\"/>"
            + "<xdr:pic><xdr:nvPicPr><xdr:cNvPr id=\"2\" name=\"Picture 1\"/><xdr:cNvPicPr/></xdr:nvPicPr><xdr:blipFill><a:blip r:embed=\"rId1\"/><a:stretch><a:fillRect/></a:stretch></xdr:blipFill>"
            + "<xdr:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{0}\" cy=\"{1}\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></xdr:spPr></xdr:pic><xdr:clientData/></xdr:oneCellAnchor></xdr:wsDr>";

        /// <summary>
        /// Renders the element at its laid-out size and saves it with the given encoder.
        /// </summary>
        public static void ExportToImage(this FrameworkElement element, Stream stream, BitmapEncoder encoder)
        {
            int width = Math.Max(1, (int)Math.Ceiling(element.ActualWidth));
            int height = Math.Max(1, (int)Math.Ceiling(element.ActualHeight));
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.DrawRectangle(new VisualBrush(element), null, new Rect(0, 0, width, height));
            }

            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
        }

        /// <summary>
        /// Writes an Excel workbook (.xlsx) whose one sheet shows the element as a PNG picture.
        /// </summary>
        public static void ExportToExcelMLImage(this FrameworkElement element, Stream stream)
        {
            const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            const string Type = "application/vnd.openxmlformats-officedocument.";
            using (Package package = Package.Open(stream, FileMode.Create))
            {
                PackagePart workbook = AddPart(package, null, "/xl/workbook.xml", Type + "spreadsheetml.sheet.main+xml", "officeDocument",
                    "<workbook xmlns=\"" + Main + "\" xmlns:r=\"" + Relationships + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                PackagePart sheet = AddPart(package, workbook, "/xl/worksheets/sheet1.xml", Type + "spreadsheetml.worksheet+xml", "worksheet",
                    "<worksheet xmlns=\"" + Main + "\" xmlns:r=\"" + Relationships + "\"><sheetData/><drawing r:id=\"rId1\"/></worksheet>");
                PackagePart drawing = AddPart(package, sheet, "/xl/drawings/drawing1.xml", Type + "drawing+xml", "drawing",
                    string.Format(Drawing, (long)(element.ActualWidth * 9525), (long)(element.ActualHeight * 9525)));
                PackagePart image = package.CreatePart(new Uri("/xl/media/image1.png", UriKind.Relative), "image/png");
                drawing.CreateRelationship(image.Uri, TargetMode.Internal, Relationships + "/image", "rId1");
                using (Stream imageStream = image.GetStream())
                {
                    element.ExportToImage(imageStream, new PngBitmapEncoder());
                }
            }
        }

        private static PackagePart AddPart(Package package, PackagePart parent, string uri, string contentType, string relationship, string xml)
        {
            PackagePart part = package.CreatePart(new Uri(uri, UriKind.Relative), contentType);
            using (StreamWriter writer = new StreamWriter(part.GetStream()))
            {
                writer.Write(xml);
            }

            if (parent == null)
            {
                package.CreateRelationship(part.Uri, TargetMode.Internal, Relationships + "/" + relationship, "rId1");
            }
            else
            {
                parent.CreateRelationship(part.Uri, TargetMode.Internal, Relationships + "/" + relationship, "rId1");
            }

            return part;
        }
    }
}
