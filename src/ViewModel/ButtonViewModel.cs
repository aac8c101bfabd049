using System.Windows.Input;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// A ribbon button and the base of the other ribbon models. The properties are set before the
    /// button is bound and raise no notification.
    /// </summary>
    public class ButtonViewModel : ViewModelBase
    {
        public ButtonViewModel()
        {
        }

        public ButtonViewModel(ICommand command)
        {
            this.Command = command;
        }

        public string Text { get; set; }

        public string LargeImage { get; set; }

        public string SmallImage { get; set; }

        public Telerik.Windows.Controls.RibbonView.ButtonSize Size { get; set; }

        public string TipTitle { get; set; }

        public string TipDescription { get; set; }

        public string AccessText { get; set; }

        public ICommand Command { get; set; }

        public string CommandParameter { get; set; }
    }
}
