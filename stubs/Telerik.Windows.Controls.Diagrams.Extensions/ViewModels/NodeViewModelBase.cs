// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.Extensions.ViewModels.NodeViewModelBase.
namespace Telerik.Windows.Controls.Diagrams.Extensions.ViewModels
{
    /// <summary>
    /// A node with the size of its shape; NaN (the default) lets the shape size itself.
    /// </summary>
    public partial class NodeViewModelBase : ItemViewModelBase
    {
        private double width = double.NaN;
        private double height = double.NaN;

        public double Width
        {
            get
            {
                return this.width;
            }

            set
            {
                if (!this.width.Equals(value))
                {
                    this.width = value;
                    this.OnPropertyChanged("Width");
                }
            }
        }

        public double Height
        {
            get
            {
                return this.height;
            }

            set
            {
                if (!this.height.Equals(value))
                {
                    this.height = value;
                    this.OnPropertyChanged("Height");
                }
            }
        }
    }
}
