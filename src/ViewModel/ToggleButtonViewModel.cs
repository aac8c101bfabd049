using System.Windows.Input;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// A ribbon toggle button. As with RadioButtonViewModel, changing IsChecked does not run the
    /// command; the view runs it with the new checked state as a boxed bool.
    /// </summary>
    public class ToggleButtonViewModel : ButtonViewModel
    {
        private bool isChecked;

        public ToggleButtonViewModel(ICommand command)
        {
            this.Command = command;
        }

        public bool IsChecked
        {
            get { return this.isChecked; }
            set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }
    }
}
