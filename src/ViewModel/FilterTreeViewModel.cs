/*
 * Base for every node of the filter tree. It carries name, display-name and category strings, plus
 * selection and expansion flags that notify only when their value actually changes.
 */
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    public class FilterTreeViewModel : ViewModelBase
    {
        bool isSelected;
        bool isExpanded;

        /// <summary>
        /// These three are plain auto-properties with no notification, so changes made after
        /// binding are not shown until the view reads them again.
        /// </summary>
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Category { get; set; }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        public FilterTreeViewModel()
        {
        }
    }
}
