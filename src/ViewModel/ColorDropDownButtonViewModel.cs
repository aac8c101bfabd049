using System.Windows.Media;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// A ribbon button with a colour list, or a small colour picker when IsColorPicker is set.
    /// </summary>
    public class ColorDropDownButtonViewModel : ButtonViewModel
    {
        private Color selectedColor;

        /// <summary>
        /// The initial colour is shown without running the command.
        /// </summary>
        public ColorDropDownButtonViewModel(Color initial)
        {
            this.selectedColor = initial;
        }

        public bool IsColorPicker { get; set; }

        /// <summary>
        /// Picking a colour runs Command with the colour as a boxed Color.
        /// </summary>
        public Color SelectedColor
        {
            get { return this.selectedColor; }
            set
            {
                this.selectedColor = value;
                this.OnPropertyChanged("SelectedColor");
                if (this.Command != null && this.Command.CanExecute(value))
                {
                    this.Command.Execute(value);
                }
            }
        }
    }
}
