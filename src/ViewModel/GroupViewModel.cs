/*
 * A bindable ribbon group holding a caption and a list of button view models. The list instance is
 * created once in the constructor and exposed without a setter, so callers fill it rather than
 * replace it.
 */
using System.Collections.ObjectModel;
using NetworkDesignTool.ViewModel;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    public class GroupViewModel : ViewModelBase
    {
        private string text;

        private ObservableCollection<ButtonViewModel> buttons;

        public GroupViewModel()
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
