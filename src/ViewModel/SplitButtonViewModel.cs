/*
 * A button view model that adds a list of menu item view models for its drop-down part; the list
 * is created once in the constructor and filled by callers.
 */
using System.Collections.ObjectModel;

namespace NetworkDesignTool.ViewModel
{
    public class SplitButtonViewModel : ButtonViewModel
    {
        private ObservableCollection<MenuItemViewModel> splitSubMenus;

        public SplitButtonViewModel()
        {
            this.splitSubMenus = new ObservableCollection<MenuItemViewModel>();
        }

        public ObservableCollection<MenuItemViewModel> SplitSubMenus
        {
            get
            {
                return splitSubMenus;
            }
        }

    }
}
