/*
 * A bindable ribbon tab holding a caption, a selection flag and a list of group view models that
 * callers fill.
 */
using System.Collections.ObjectModel;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    public class TabViewModel : ViewModelBase
    {
        private string text;
        private bool isSelected;
        private ObservableCollection<GroupViewModel> groups;

        public TabViewModel()
        {
            // The groups list exists from construction on, so Groups is never null.
            this.groups = new ObservableCollection<GroupViewModel>();
        }

        public ObservableCollection<GroupViewModel> Groups
        {
            get
            {
                return groups;
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                // Assigning the current value raises no notification, so bindings only hear about
                // real selection changes; Text below follows the same rule.
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                if (this.text != value)
                {
                    this.text = value;
                    this.OnPropertyChanged("Text");
                }
            }
        }
    }
}
