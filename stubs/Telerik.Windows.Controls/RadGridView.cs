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
    /// A data grid that shows the Telerik columns of Columns and exports its rows as an HTML table.
    /// Markup content goes to Columns, since Items is not the WPF item collection.
    /// </summary>
    [ContentProperty("Columns")]
    public partial class RadGridView : DataGrid
    {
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
        /// row raises ElementExporting (its font weight and alignment style the row) and then
        /// ElementExported, whose Writer appends to the output.
        /// </summary>
        public void Export(Stream stream, GridViewExportOptions options)
        {
            List<GridViewDataColumn> columns = this.Columns.OfType<GridViewDataColumn>().Where(c => c.IsVisible).ToList();
            using (StreamWriter writer = new StreamWriter(stream, options.Encoding ?? Encoding.UTF8, 1024, true))
            {
                writer.Write("<table>");
                if (options.ShowColumnHeaders)
                {
                    this.ExportRow(writer, ExportElement.HeaderRow, null, columns.Select(c => Convert.ToString(c.Header)));
                }

                foreach (object item in base.Items)
                {
                    this.ExportRow(writer, ExportElement.Row, item, columns.Select(c => c.GetText(item)));
                }

                writer.Write("</table>");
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

        private void ExportRow(TextWriter writer, ExportElement element, object context, IEnumerable<string> cells)
        {
            GridViewElementExportingEventArgs exporting = new GridViewElementExportingEventArgs(element);
            if (this.ElementExporting != null)
            {
                this.ElementExporting(this, exporting);
            }

            string tag = element == ExportElement.HeaderRow ? "th" : "td";
            writer.WriteLine("<tr style=\"{0}\">{1}</tr>", exporting.Style, string.Concat(cells.Select(c => "<" + tag + ">" + WebUtility.HtmlEncode(c) + "</" + tag + ">")));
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
    }

    /// <summary>
    /// Raised by RadGridView after its selection changed.
    /// </summary>
    public partial class SelectionChangeEventArgs : EventArgs
    {
    }
}
