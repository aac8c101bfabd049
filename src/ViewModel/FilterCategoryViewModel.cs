/*
 * Top node of the filter tree. It holds a category name and the list of its subcategories, and it
 * maps a fixed set of English category names to localized display names. Any other name is shown
 * as given.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Lang;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    public class FilterCategoryViewModel : FilterTreeViewModel
    {
        /// <summary>
        /// This collection is created once in the constructor and is never replaced.
        /// </summary>
        ObservableCollection<FilterSubCategoryViewModel> filterSubCategories;

        public FilterCategoryViewModel(string name)
        {
            Name = name;
            filterSubCategories = new ObservableCollection<FilterSubCategoryViewModel>();

            // Matching is exact and case-sensitive, so the name must equal one of these strings
            // character for character. For example, "fundamental options" falls through to the
            // last branch and is shown unchanged.
            if(name == "Fundamental Options")
                DisplayName = Resources.Fundamental_Options;
            else if(name == "Hardware Options")
                DisplayName = Resources.Hardware_Options;
            else if(name == "Lens/Imaging Options")
                DisplayName = Resources.Lens_Imaging_Options;
            else if(name == "System Options")
                DisplayName = Resources.System_Options;
            else if(name == "Storage/Backup Options")
                DisplayName = Resources.Storage_Backup_Options;
            else if(name == "Inteface Options")
                DisplayName = Resources.Interface_Options;
            else
                DisplayName = name;
        }

        /// <summary>
        /// There is no setter, so callers fill the tree by adding to this same instance.
        /// </summary>
        public ObservableCollection<FilterSubCategoryViewModel> FilterSubCategories
        {
            get { return filterSubCategories; }
        }

        void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
