/*
 * Gives a temporary-file window Apply and Cancel commands that run the callbacks passed to the
 * constructor.
 */
using System;
using System.Windows;
using System.Windows.Input;

using DesktopApp.Commands;

namespace DesktopApp.ViewModels
{
    internal class TempFileWindowVM: ViewModelBase
    {
        private ICommand cancelCommand;
        private ICommand applyCommand;

        internal TempFileWindowVM(Action _onApply, Action _onCancel)
        {
            OnApply = _onApply;
            OnСancel = _onCancel;
        }

        public ICommand CancelCommand
        {
            get
            {
                // Created on first read and then reused. The callback property is read at
                // execution time, so a callback reassigned later still takes effect, and a null
                // callback does nothing.
                return cancelCommand ?? (cancelCommand = new RelayCommand(obj =>
                {
                    OnСancel?.Invoke();
                }));
            }
        }

        public ICommand ApplyCommand
        {
            get
            {
                return applyCommand ?? (applyCommand = new RelayCommand(obj =>
                {
                    OnApply?.Invoke();
                }));
            }
        }

        public Action OnApply { get; set; }
        public Action OnСancel { get; set; }

    }
}
