/*
 * Gives eDelegateCommand<object> a shorter name. canExecute may be omitted and is then null.
 */
using MVVM;
using System;

namespace DesktopApp.Commands
{
    class RelayCommand : eDelegateCommand<object>
    {
        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null) : base(execute, canExecute)
        {
        }
    }
}
