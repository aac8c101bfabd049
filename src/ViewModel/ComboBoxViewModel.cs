/*
 * Holds a combo box's button entries and the selected one, and raises a change notification only
 * when the selection really changes.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    public class ComboBoxViewModel : ButtonViewModel
    {
        public ComboBoxViewModel()
        {
            // Items has no setter, so callers fill this one collection rather than replacing it.
            items = new ObservableCollection<ButtonViewModel>();
        }

        private ButtonViewModel selectedItem;
        public ButtonViewModel SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (selectedItem != value)
                {
                    selectedItem = value;
                    OnPropertyChanged("SelectedItem");
                }
            }
        }

        private ObservableCollection<ButtonViewModel> items;
        public ObservableCollection<ButtonViewModel> Items
        {
            get
            {
                return items;
            }
        }
    }
}
