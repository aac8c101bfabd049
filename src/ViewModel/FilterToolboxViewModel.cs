/*
 * View model for one filter tab of the toolbox. It holds a header, a selection flag, the category
 * tree and the toolbox items shown with it. The reset command checks the "All" item of every
 * subcategory, and each item's own sync then checks the siblings. It then collapses the tree view
 * passed as the command parameter.
 */
using System.Linq;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using NetworkDesignTool.Diagram;
using System.Windows;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.Model;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;

namespace NetworkDesignTool.ViewModel
{
    public class FilterToolboxViewModel : ViewModelBase
    {
        string header;
        bool isSelected;

        #region Collection

        ObservableCollection<FilterCategoryViewModel> filterCategories;
        /// <summary>
        /// This stays null until the ToolboxItems setter assigns it.
        /// </summary>
        ObservableCollection<ToolboxItemViewModel> toolboxItems;
        #endregion

        public FilterToolboxViewModel(string header)
        {
            this.header = header;

            filterCategories = new ObservableCollection<FilterCategoryViewModel>();
            // Binding the command to ResetFilter lets the view pass its tree view as the
            // parameter.
            ResetCommand = new DelegateCommand(ResetFilter);
        }

        public ObservableCollection<FilterCategoryViewModel> FilterCategories
        {
            get { return filterCategories; }
        }

        public DelegateCommand ResetCommand { get; set; }

        public ObservableCollection<ToolboxItemViewModel> ToolboxItems
        {
            get { return toolboxItems; }
            set
            {
                // Unlike Header and IsSelected, this setter notifies even when the same collection
                // is assigned again.
                toolboxItems = value;
                OnPropertyChanged("ToolboxItems");
            }
        }

        #region properties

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

        public string Header
        {
            get { return header; }
            set
            {
                if (header != value)
                {
                    header = value;
                    OnPropertyChanged("Header");
                }
            }
        }

        #endregion
        #region utilities

        private void ResetFilter(object param)
        {
            // Precondition: the parameter must be a RadTreeView, because CollapseAll is called on
            // the cast result after the filters are reset.
            var treeview = param as RadTreeView;

            foreach (var category in filterCategories)
            {
                foreach (var subCategory in category.FilterSubCategories)
                {
                    var allCheckbox = subCategory.FilterItems.FirstOrDefault(n => n.Name == "All");

                    // A subcategory without an "All" item is skipped and keeps its current checks.
                    if (allCheckbox == null)
                        continue;

                    // Setting the property runs the cascade, which checks every sibling. If "All"
                    // is already checked, the setter returns without touching the siblings.
                    allCheckbox.IsChecked = true;
                }
            }

            treeview.CollapseAll();
        }
        #endregion
    }
}
