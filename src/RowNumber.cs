/*
 * Grid column that shows each row's 1-based position in the bound grid's item list and renumbers
 * the rows after items are removed.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.ViewModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace NetworkDesignTool
{
    public class RowNumber : Telerik.Windows.Controls.GridViewColumn
    {
        /// <summary>
        /// An existing TextBlock in the cell is reused, and a new one is created only when the cell
        /// holds none.
        /// </summary>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var element = cell.Content as TextBlock;
            if (element == null)
            {
                element = new TextBlock();
            }

            // The number is the item's index plus one, so the first item (index 0) shows 1.
            element.Text = string.Format("{0}", DataControl.Items.IndexOf(dataItem) + 1);

            return element;
        }

        protected override void OnPropertyChanged(
                    System.ComponentModel.PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);

            // The handler can only be attached once DataControl and its Items collection both
            // exist.
            if (args.PropertyName == "DataControl" && DataControl != null && DataControl.Items != null)
            {
                DataItemCollection items = DataControl.Items;

                items.CollectionChanged += new NotifyCollectionChangedEventHandler(
                    (s, e) =>
                    {
                        // Only removals trigger a refresh, so rows below a removed item renumber
                        // and the former row 3 then shows 2.
                        if (e.Action == NotifyCollectionChangedAction.Remove)
                        {
                            Refresh();
                        }
                    });
            }
        }
    }
}
