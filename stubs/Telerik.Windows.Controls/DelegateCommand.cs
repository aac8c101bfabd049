// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.DelegateCommand.
namespace Telerik.Windows.Controls
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// A command that runs a delegate, enabled through an optional predicate. Bound controls ask
    /// again whenever WPF re-queries its commands, or when InvalidateCanExecute is called.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;
        private EventHandler canExecuteChanged;

        public DelegateCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                this.canExecuteChanged += value;
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                this.canExecuteChanged -= value;
                CommandManager.RequerySuggested -= value;
            }
        }

        public bool CanExecute(object parameter)
        {
            return this.canExecute == null || this.canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            this.execute(parameter);
        }

        public void InvalidateCanExecute()
        {
            this.canExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
