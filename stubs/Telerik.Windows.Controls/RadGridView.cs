// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.RadGridView, its column collection and selection event.
namespace Telerik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Telerik.Windows.Data;

    /// <summary>
    /// A data grid that shows the Telerik columns of Columns and exports its rows as ExcelML,
    /// HTML or CSV. Markup content goes to Columns, since Items is not the WPF item collection.
    /// </summary>
    [ContentProperty("Columns")]
    public partial class RadGridView : DataGrid
    {
        private static readonly string[] Openings =
        {
            "<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Sheet1\"><Table>",
            "<table>",
            string.Empty,
        };

        private static readonly string[] Closings = { "</Table></Worksheet></Workbook>", "</table>", string.Empty };

        private DataItemCollection items;

        public RadGridView()
        {
            this.Columns = new GridViewColumnCollection(this);
            this.AutoGenerateColumns = false;
            this.CanUserAddRows = false;
            this.ColumnWidth = DataGridLength.Auto;
        }

        public event EventHandler<GridViewElementExportingEventArgs> ElementExporting;

        public event EventHandler<GridViewElementExportedEventArgs> ElementExported;

        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        public new GridViewColumnCollection Columns { get; }

        public new DataItemCollection Items
        {
            get { return this.items ?? (this.items = new DataItemCollection(base.Items)); }
        }

        /// <summary>
        /// Gets the selected items; removing one deselects it.
        /// </summary>
        public new ObservableCollection<object> SelectedItems
        {
            get { return (ObservableCollection<object>)base.SelectedItems; }
        }

        internal ObservableCollection<DataGridColumn> GridColumns
        {
            get { return base.Columns; }
        }

        /// <summary>
        /// Writes the visible data columns, the header row when asked and one row per item; every
        /// row raises ElementExporting (its font weight and alignment style HTML rows) and then
        /// ElementExported, whose Writer appends to the output.
        /// </summary>
        public void Export(Stream stream, GridViewExportOptions options)
        {
            List<GridViewDataColumn> columns = this.Columns.OfType<GridViewDataColumn>().Where(c => c.IsVisible).ToList();
            using (StreamWriter writer = new StreamWriter(stream, options.Encoding ?? Encoding.UTF8, 1024, true))
            {
                writer.Write(Openings[(int)options.Format]);
                if (options.ShowColumnHeaders)
                {
                    this.ExportRow(writer, options.Format, ExportElement.HeaderRow, null, columns.Select(c => Convert.ToString(c.Header)));
                }

                foreach (object item in base.Items)
                {
                    this.ExportRow(writer, options.Format, ExportElement.Row, item, columns.Select(c => c.GetText(item)));
                }

                writer.Write(Closings[(int)options.Format]);
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(this, new SelectionChangeEventArgs());
            }
        }

        private void ExportRow(TextWriter writer, ExportFormat format, ExportElement element, object context, IEnumerable<string> cells)
        {
            GridViewElementExportingEventArgs exporting = new GridViewElementExportingEventArgs(element);
            if (this.ElementExporting != null)
            {
                this.ElementExporting(this, exporting);
            }

            if (format == ExportFormat.Csv)
            {
                writer.WriteLine(string.Join(",", cells.Select(c => "\"" + c.Replace("\"", "\"\"") + "\"")));
            }
            else if (format == ExportFormat.Html)
            {
                string tag = element == ExportElement.HeaderRow ? "th" : "td";
                writer.WriteLine("<tr style=\"{0}\">{1}</tr>", exporting.Style, string.Concat(cells.Select(c => "<" + tag + ">" + WebUtility.HtmlEncode(c) + "</" + tag + ">")));
            }
            else
            {
                writer.WriteLine("<Row>{0}</Row>", string.Concat(cells.Select(c => "<Cell><Data ss:Type=\"String\">" + WebUtility.HtmlEncode(c) + "</Data></Cell>")));
            }

            if (this.ElementExported != null)
            {
                this.ElementExported(this, new GridViewElementExportedEventArgs(element, context, writer));
            }
        }
    }

    /// <summary>
    /// The grid's Telerik columns, mirrored into the columns the WPF grid shows.
    /// </summary>
    public partial class GridViewColumnCollection : Collection<GridViewColumn>
    {
        private readonly RadGridView grid;

        internal GridViewColumnCollection(RadGridView grid)
        {
            this.grid = grid;
        }

        protected override void InsertItem(int index, GridViewColumn item)
        {
            base.InsertItem(index, item);
            this.grid.GridColumns.Insert(index, item);
            item.DataControl = this.grid;
        }

        protected override void RemoveItem(int index)
        {
            this[index].DataControl = null;
            base.RemoveItem(index);
            this.grid.GridColumns.RemoveAt(index);
        }
    }

    /// <summary>
    /// Raised by RadGridView after its selection changed.
    /// </summary>
    public partial class SelectionChangeEventArgs : EventArgs
    {
    }
}
