/*
 * A button view model that also holds a list of child buttons. The collection is created once and
 * only its contents change, and IsSmallGroup lets the template selector choose the small group
 * layout.
 */
using System.Collections.ObjectModel;

namespace NetworkDesignTool.ViewModel
{
    public class ButtonGroupViewModel : ButtonViewModel
    {
        private bool isSmallGroup;

        private ObservableCollection<ButtonViewModel> buttons;

        public ButtonGroupViewModel()
        {
            this.buttons = new ObservableCollection<ButtonViewModel>();
        }

        public ObservableCollection<ButtonViewModel> Buttons
        {
            get
            {
                return buttons;
            }
        }

        public bool IsSmallGroup
        {
            get
            {
                return isSmallGroup;
            }
            set
            {
                isSmallGroup = value;
            }
        }
    }
}
