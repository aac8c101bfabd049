// Stand-in for Telerik UI for WPF: the Telerik.Windows.Controls types of RadGridView.Export.
namespace Telerik.Windows.Controls
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows;

    public enum ExportFormat
    {
        Html,
    }

    public enum ExportElement
    {
        HeaderRow,
        Row,
    }

    public partial class GridViewExportOptions
    {
        public ExportFormat Format { get; set; }

        public bool ShowColumnHeaders { get; set; }

        public Encoding Encoding { get; set; }
    }

    /// <summary>
    /// Raised before a row is written; FontWeight and TextAlignment style the row.
    /// </summary>
    public partial class GridViewElementExportingEventArgs : EventArgs
    {
        internal GridViewElementExportingEventArgs(ExportElement element)
        {
            this.Element = element;
        }

        public ExportElement Element { get; private set; }

        public FontWeight? FontWeight { get; set; }

        public TextAlignment? TextAlignment { get; set; }

        internal string Style
        {
            get
            {
                return (this.FontWeight.HasValue ? "font-weight:" + this.FontWeight.Value.ToOpenTypeWeight() + ";" : string.Empty)
                    + (this.TextAlignment.HasValue ? "text-align:" + this.TextAlignment.Value.ToString().ToLowerInvariant() + ";" : string.Empty);
            }
        }
    }

    /// <summary>
    /// Raised after a row is written; Context is the row's item and Writer the export output.
    /// </summary>
    public partial class GridViewElementExportedEventArgs : EventArgs
    {
        internal GridViewElementExportedEventArgs(ExportElement element, object context, TextWriter writer)
        {
            this.Element = element;
            this.Context = context;
            this.Writer = writer;
        }

        public ExportElement Element { get; private set; }

        public object Context { get; private set; }

        public TextWriter Writer { get; private set; }
    }
}
