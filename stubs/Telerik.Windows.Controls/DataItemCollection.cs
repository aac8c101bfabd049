// Stand-in for Telerik UI for WPF: Telerik.Windows.Data.DataItemCollection.
namespace Telerik.Windows.Data
{
    using System.Collections;
    using System.Collections.Specialized;
    using System.Windows.Controls;

    /// <summary>
    /// The items a RadGridView shows, in their shown order.
    /// </summary>
    public partial class DataItemCollection : IEnumerable, INotifyCollectionChanged
    {
        /// <summary>
        /// Wraps the WPF items for reading only; Telerik's class also edits, sorts, filters and
        /// groups them.
        /// </summary>
        private readonly ItemCollection items;

        internal DataItemCollection(ItemCollection items)
        {
            this.items = items;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add { ((INotifyCollectionChanged)this.items).CollectionChanged += value; }
            remove { ((INotifyCollectionChanged)this.items).CollectionChanged -= value; }
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public int IndexOf(object item)
        {
            return this.items.IndexOf(item);
        }

        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)this.items).GetEnumerator();
        }
    }
}
