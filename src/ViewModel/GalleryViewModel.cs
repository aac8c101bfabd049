/*
 * Tracks a gallery's button entries and its selected index, and passes each real change of the
 * index to a callback given at construction.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    public class GalleryViewModel : ButtonViewModel
    {
        private int selectedIndex;
        private ObservableCollection<ButtonViewModel> items;

        public delegate void OnUpdate(int selectedIndex);
        private OnUpdate updateFunc;

        public GalleryViewModel(OnUpdate updateFunc)
        {
            this.updateFunc = updateFunc;
            // The starting index 0 is set without calling the callback.
            selectedIndex = 0;
            items = new ObservableCollection<ButtonViewModel>();
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    OnPropertyChanged("SelectedIndex");
                    // The callback runs after the notification and is invoked without a null
                    // check, so the constructor needs a non-null delegate. Setting the same index
                    // again calls neither.
                    updateFunc.Invoke(selectedIndex);
                }
            }
        }

        public ObservableCollection<ButtonViewModel> Items
        {
            get
            {
                return items;
            }
        }
    }
}
