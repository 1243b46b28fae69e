// Stand-in for the MVVM library, which is not served here: only the members DesktopApp calls.
using System;
using System.Windows.Input;

namespace MVVM
{
    /// <summary>
    /// A command that runs a delegate. Without canExecute it can always execute. WPF asks
    /// CanExecute again whenever its CommandManager suggests a requery.
    /// </summary>
    public class eDelegateCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Predicate<T> canExecute;

        public eDelegateCommand(Action<T> execute, Predicate<T> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            execute((T)parameter);
        }
    }

    public class eDelegateCommand : eDelegateCommand<object>
    {
        public eDelegateCommand(Action execute) : base(_ => execute(), null)
        {
        }
    }
}
