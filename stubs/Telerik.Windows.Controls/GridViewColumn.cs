// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.GridViewColumn, GridViewDataColumn and GridView.GridViewCell.
namespace Telerik.Windows.Controls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Telerik.Windows.Controls.GridView;

    /// <summary>
    /// A RadGridView column whose cells hold what CreateCellElement builds for their item: by
    /// default the item shown through CellTemplate or CellTemplateSelector. Cells never switch to
    /// an editing element; the controls a template holds edit the item themselves.
    /// </summary>
    public partial class GridViewColumn : DataGridColumn
    {
        private RadGridView dataControl;

        public GridViewColumn()
        {
            this.IsReadOnly = true;
        }

        public DataTemplate CellTemplate { get; set; }

        public DataTemplateSelector CellTemplateSelector { get; set; }

        public bool IsVisible
        {
            get { return this.Visibility == Visibility.Visible; }
            set { this.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Gets the grid the column belongs to; a change raises OnPropertyChanged("DataControl").
        /// </summary>
        public RadGridView DataControl
        {
            get
            {
                return this.dataControl;
            }

            internal set
            {
                this.dataControl = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("DataControl"));
            }
        }

        public virtual FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            return new ContentPresenter { Content = dataItem, ContentTemplate = this.CellTemplate, ContentTemplateSelector = this.CellTemplateSelector };
        }

        /// <summary>
        /// Builds the cells of every shown row again.
        /// </summary>
        public void Refresh()
        {
            if (this.DataControl == null)
            {
                return;
            }

            foreach (object item in this.DataControl.Items)
            {
                GridViewCell cell = this.GetCellContent(item) as GridViewCell;
                if (cell != null)
                {
                    cell.Content = this.CreateCellElement(cell, item);
                }
            }
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            GridViewCell gridCell = cell.Content as GridViewCell ?? new GridViewCell();
            gridCell.Content = this.CreateCellElement(gridCell, dataItem);
            return gridCell;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            return this.GenerateElement(cell, dataItem);
        }
    }

    /// <summary>
    /// A column showing the value at DataMemberBinding's path, formatted by DataFormatString or
    /// else by the binding's StringFormat.
    /// </summary>
    public partial class GridViewDataColumn : GridViewColumn
    {
        private string dataFormatString;

        public Binding DataMemberBinding { get; set; }

        public string DataFormatString
        {
            get
            {
                return this.dataFormatString;
            }

            set
            {
                this.dataFormatString = value;
                this.Refresh();
            }
        }

        private string Format
        {
            get { return this.DataFormatString ?? (this.DataMemberBinding == null ? null : this.DataMemberBinding.StringFormat); }
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            TextBlock text = new TextBlock();
            if (this.DataMemberBinding != null)
            {
                text.SetBinding(TextBlock.TextProperty, new Binding { Path = this.DataMemberBinding.Path, StringFormat = this.Format });
            }

            return text;
        }

        /// <summary>
        /// Gets the text the column shows for an item.
        /// </summary>
        internal string GetText(object item)
        {
            object value = item;
            if (this.DataMemberBinding != null)
            {
                foreach (string name in this.DataMemberBinding.Path.Path.Split('.'))
                {
                    value = value == null ? null : value.GetType().GetProperty(name)?.GetValue(value, null);
                }
            }

            string format = this.Format ?? "{0}";
            return string.Format(format.Contains("{") ? format : "{0:" + format + "}", value);
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    using System.Windows.Controls;

    /// <summary>
    /// The element a RadGridView cell shows, holding what its column created for the item.
    /// </summary>
    public partial class GridViewCell : ContentControl
    {
    }
}
