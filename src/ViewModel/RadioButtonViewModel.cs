/*
 * A radio button view model that takes its command at construction and reports IsChecked changes.
 */
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    public class RadioButtonViewModel : ButtonViewModel
    {
        public RadioButtonViewModel(ICommand command)
        {
            Command = command;
        }

        public string GroupName { get; set; }

        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                // The notification is raised only when the checked state actually changes.
                if(isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
    }
}
