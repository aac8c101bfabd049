namespace NetworkDesignTool
{
    using System.Collections;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows.Controls;

    /// <summary>
    /// Keeps a view model collection and the selection of a multi-select ListBox or RadGridView in
    /// step both ways, e.g. the profiles a CMS takes from a camera or the devices of a media
    /// gateway.
    /// </summary>
    public static class SelectedItemsBehavior
    {
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.RegisterAttached(
            "SelectedItems", typeof(IList), typeof(SelectedItemsBehavior), new PropertyMetadata(null, OnSelectedItemsChanged));

        private static readonly DependencyProperty MirrorProperty = DependencyProperty.RegisterAttached(
            "Mirror", typeof(Mirror), typeof(SelectedItemsBehavior));

        public static IList GetSelectedItems(DependencyObject element)
        {
            return (IList)element.GetValue(SelectedItemsProperty);
        }

        public static void SetSelectedItems(DependencyObject element, IList value)
        {
            element.SetValue(SelectedItemsProperty, value);
        }

        /// <summary>
        /// A recycled row brings a new collection, so the old pairing is undone first.
        /// </summary>
        private static void OnSelectedItemsChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            Mirror old = (Mirror)element.GetValue(MirrorProperty);
            if (old != null)
            {
                old.Subscribe(false);
            }

            element.SetValue(MirrorProperty, e.NewValue == null ? null : new Mirror(element, (IList)e.NewValue));
        }

        private class Mirror
        {
            private readonly IList selection;
            private readonly IEnumerable view;
            private readonly IList items;
            private bool copying;

            public Mirror(DependencyObject element, IList items)
            {
                ListBox listBox = element as ListBox;
                if (listBox != null)
                {
                    this.selection = listBox.SelectedItems;
                    this.view = listBox.Items;
                }
                else
                {
                    RadGridView grid = (RadGridView)element;
                    this.selection = grid.SelectedItems;
                    this.view = grid.Items;
                }

                this.items = items;
                this.Subscribe(true);
                this.ToSelection(null, null);
            }

            public void Subscribe(bool on)
            {
                if (on)
                {
                    ((INotifyCollectionChanged)this.selection).CollectionChanged += this.ToItems;
                    ((INotifyCollectionChanged)this.items).CollectionChanged += this.ToSelection;
                    ((INotifyCollectionChanged)this.view).CollectionChanged += this.ToSelection;
                }
                else
                {
                    ((INotifyCollectionChanged)this.selection).CollectionChanged -= this.ToItems;
                    ((INotifyCollectionChanged)this.items).CollectionChanged -= this.ToSelection;
                    ((INotifyCollectionChanged)this.view).CollectionChanged -= this.ToSelection;
                }
            }

            /// <summary>
            /// Only items the list shows can be selected; the rest wait until its items change,
            /// e.g. when a row's device is replaced and the list gets that device's profiles.
            /// </summary>
            private void ToSelection(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (this.copying)
                {
                    return;
                }

                this.copying = true;
                this.selection.Clear();
                foreach (object item in this.items.Cast<object>().Where(this.Shows).ToArray())
                {
                    this.selection.Add(item);
                }

                this.copying = false;
            }

            /// <summary>
            /// Items the list no longer shows stay, so a list that is emptied or refilled does
            /// not clear the view model.
            /// </summary>
            private void ToItems(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (this.copying)
                {
                    return;
                }

                this.copying = true;
                foreach (object item in this.items.Cast<object>().Where(n => this.Shows(n) && !this.selection.Contains(n)).ToArray())
                {
                    this.items.Remove(item);
                }

                foreach (object item in this.selection.Cast<object>().Where(n => !this.items.Contains(n)).ToArray())
                {
                    this.items.Add(item);
                }

                this.copying = false;
            }

            private bool Shows(object item)
            {
                return this.view.Cast<object>().Contains(item);
            }
        }
    }
}
