// Stand-in for Telerik UI for WPF: page and layout types of Telerik.Windows.Documents.Model.
namespace Telerik.Windows.Documents.Model
{
    using System.Windows;

    public enum DocumentLayoutMode
    {
        Paged,
    }

    public enum PageOrientation
    {
        Portrait,
        Landscape,
    }

    public enum PaperTypes
    {
        A0,
        A1,
        A2,
        A3,
        A4,
        A5,
        Letter,
    }

    public static class PaperTypeConverter
    {
        // Width and height in millimetres of each paper, in the order of PaperTypes.
        private static readonly double[] Millimetres = { 841, 1189, 594, 841, 420, 594, 297, 420, 210, 297, 148, 210, 215.9, 279.4 };

        /// <summary>
        /// The portrait size of the paper in device-independent pixels (1/96 inch).
        /// </summary>
        public static Size ToSize(PaperTypes type)
        {
            var index = 2 * (int)type;
            return new Size(Millimetres[index] * 96 / 25.4, Millimetres[index + 1] * 96 / 25.4);
        }
    }

    /// <summary>
    /// A point of the page; only the origin, Empty, is used.
    /// </summary>
    public struct PointF
    {
        public static readonly PointF Empty;
    }

    /// <summary>
    /// The size a document is measured with and reports; no one reads its extent.
    /// </summary>
    public struct SizeF
    {
    }

    /// <summary>
    /// The area a document is arranged in; no one reads it.
    /// </summary>
    public struct RectangleF
    {
        public RectangleF(PointF location, SizeF size)
        {
        }
    }
}
