/*
 * Leaf of the filter tree: a checkable option that starts checked. It keeps the "All" entry of its
 * parent subcategory in step with its siblings. Toggling "All" sets every sibling to the same
 * state. Unchecking any other item clears "All", and checking one sets "All" again once every
 * non-All sibling is checked. Siblings are changed through the backing field, so the cascade does
 * not set off further cascades.
 */
using NetworkDesignTool.Common.DataType;
using Telerik.Windows.Controls;
using System.Linq;
using NetworkDesignTool.Lang;

namespace NetworkDesignTool.ViewModel
{
    public class FilterItemViewModel : FilterTreeViewModel
    {
        bool isChecked;

        public ControlType CurrentControl { get; set; }
        public FilterSubCategoryViewModel ParentCategory { get; set; }

        public FilterItemViewModel(string name, string optionName, FilterSubCategoryViewModel parent = null, ControlType type = ControlType.CheckBox)
        {
            Name = name;
            CurrentControl = type;
            // IsChecked is set before ParentCategory, so construction never triggers the All sync.
            IsChecked = true;
            ParentCategory = parent;

            Category = optionName;

            SetDisplayName();
        }

        /// <summary>
        /// This overload and the next leave ParentCategory null, so these items never take part in
        /// the All sync.
        /// </summary>
        public FilterItemViewModel(string name)
        {
            Name = name;
            IsChecked = true;

            SetDisplayName();
        }

        public FilterItemViewModel(string name, ControlType type = ControlType.CheckBox)
        {
            Name = name;
            CurrentControl = type;
            IsChecked = true;

            SetDisplayName();
        }

        void SetDisplayName()
        {
            if (Name == "All")
                DisplayName = Resources.All;
            else
                DisplayName = Name;
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");

                    // Sync runs only on a real change, because equal values are filtered out
                    // above.
                    if (ParentCategory != null)
                        ProcessingAllCheckbox();
                }
            }
        }

        private void ProcessingAllCheckbox()
        {
            if (ParentCategory == null) return;

            if (Name == "All")
            {
                // The field is written instead of the property, so the siblings' setters do not
                // start their own sync. The notification is raised by hand so bindings still
                // refresh.
                foreach (var item in ParentCategory.FilterItems.Where(n => n != this && n.isChecked != isChecked))
                {
                    item.isChecked = isChecked;
                    item.OnPropertyChanged("IsChecked");
                }
            }
            else
            {
                var allCheckbox = ParentCategory.FilterItems.FirstOrDefault(n => n.Name == "All");

                if (allCheckbox == null)
                    return;

                // "All" already agrees with this item, so nothing needs to change.
                if (isChecked == allCheckbox.isChecked)
                    return;

                if(isChecked == false)
                {
                    allCheckbox.isChecked = false;
                    allCheckbox.OnPropertyChanged("IsChecked");
                }
                else if(isChecked == true)
                {
                    // Worked example: "All" plus three options gives four items. If all three
                    // options are checked, the count is 3, which equals 4 - 1, so "All" becomes
                    // checked. This relies on exactly one item being named "All".
                    int checkedCheckboxCount = ParentCategory.FilterItems.Count(n=>n.Name != "All" && n.isChecked);

                    if(checkedCheckboxCount == ParentCategory.FilterItems.Count -1)
                    {
                        allCheckbox.isChecked = true;
                        allCheckbox.OnPropertyChanged("IsChecked");
                    }
                }
            }
        }
    }
}
