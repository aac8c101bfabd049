// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.ViewModelBase.
namespace Telerik.Windows.Controls
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Base of the view models: raises PropertyChanged and can be disposed.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
