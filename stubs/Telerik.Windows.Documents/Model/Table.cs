// Stand-in for Telerik UI for WPF: the tables of Telerik.Windows.Documents.Model.
namespace Telerik.Windows.Documents.Model
{
    using System.Collections.ObjectModel;
    using System.Windows.Media;

    /// <summary>
    /// A table whose cells share the width equally; a transparent Background paints nothing.
    /// </summary>
    public class Table : Block
    {
        public Collection<TableRow> Rows { get; } = new Collection<TableRow>();

        public TableBorders Borders { get; set; }

        public Color Background { get; set; }
    }

    public class TableRow
    {
        public Collection<TableCell> Cells { get; } = new Collection<TableCell>();
    }

    public class TableCell
    {
        public Collection<Block> Blocks { get; } = new Collection<Block>();
    }

    /// <summary>
    /// One border drawn around the table and between all its cells.
    /// </summary>
    public class TableBorders
    {
        public TableBorders(Border all)
        {
            this.All = all;
        }

        public Border All { get; }
    }

    /// <summary>
    /// A line of the given thickness in device-independent pixels; one pixel and black by default.
    /// </summary>
    public class Border
    {
        public Border(BorderStyle style)
            : this(1, style, Colors.Black)
        {
        }

        public Border(float thickness, BorderStyle style, Color color)
        {
            this.Thickness = thickness;
            this.Color = color;
        }

        public float Thickness { get; }

        public Color Color { get; }
    }

    /// <summary>
    /// Borders are single lines.
    /// </summary>
    public enum BorderStyle
    {
        Single,
    }
}
