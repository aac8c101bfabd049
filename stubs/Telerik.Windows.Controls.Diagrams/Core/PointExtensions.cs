// Stand-in for Telerik UI for WPF: the point/string conversions of Telerik.Windows.Diagrams.Core.
namespace Telerik.Windows.Diagrams.Core
{
    using System.Globalization;
    using System.Windows;

    /// <summary>
    /// Points as culture-independent text ("x,y") and back.
    /// </summary>
    public static partial class PointExtensions
    {
        public static string ToInvariant(this Point point)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", point.X, point.Y);
        }

        /// <summary>
        /// Null when the text is not two numbers separated by a comma.
        /// </summary>
        public static Point? ToPoint(this string text)
        {
            string[] parts = (text ?? string.Empty).Split(',');
            double x, y;
            if (parts.Length == 2
                && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                return new Point(x, y);
            }

            return null;
        }
    }
}
