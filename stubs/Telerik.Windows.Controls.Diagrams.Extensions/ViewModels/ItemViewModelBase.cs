// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.Extensions.ViewModels.ItemViewModelBase.
namespace Telerik.Windows.Controls.Diagrams.Extensions.ViewModels
{
    using System.Windows;

    /// <summary>
    /// Base of the node and link view models: where the item is on the diagram.
    /// </summary>
    public abstract partial class ItemViewModelBase : ViewModelBase
    {
        private Point position;

        public Point Position
        {
            get
            {
                return this.position;
            }

            set
            {
                if (this.position != value)
                {
                    this.position = value;
                    this.OnPropertyChanged("Position");
                }
            }
        }
    }
}
