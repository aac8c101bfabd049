/*
 * Holds three WPF background colors, one each for group headers, headers and rows.
 */
using System.Windows.Media;

namespace NetworkDesignTool
{
    public class PrintSettings
    {
        public Color GroupHeaderBackground { get; set; }
        public Color HeaderBackground { get; set; }
        public Color RowBackground { get; set; }
    }
}
