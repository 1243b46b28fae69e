/*
 * Base for every page of the add-email wizard. It holds the error text, the waiting-for-user flag
 * and the proceed-enabled flag, plus a proceed command that clears the error, runs the subclass's
 * Proceed check and, only on true, hands this page to the owner's callback. DisableUI and EnableUI
 * switch both flags together. After SetProcessBlocked, every change routed through SetProperty is
 * ignored.
 */
using DesktopApp.Commands;
using MVVM;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace DesktopApp.ViewModels.EmailAccount.Add
{
    internal abstract class eEmailAddPageBaseVM : eBaseVM
    {
        /// <summary>
        /// Set once by SetProcessBlocked; this class never clears it.
        /// </summary>
        private bool isProcessBlocked;
        private readonly Action<eEmailAddPageBaseVM> requestProceed;

        /// <summary>
        /// Subclasses validate here and set Error themselves; only a true result lets the owner's
        /// callback run.
        /// </summary>
        protected abstract bool Proceed();

        public eEmailAddPageBaseVM(Action<eEmailAddPageBaseVM> _proceedAction)
        {
            requestProceed = _proceedAction;
        }

        private string error;
        public string Error
        {
            get => error;
            set => SetProperty(ref error, value);
        }

        private ICommand proceedCommand;
        public ICommand ProceedCommand
        {
            // Created on first read and cached; a null proceed action makes the command only run
            // the validation.
            get => proceedCommand ?? (proceedCommand = new RelayCommand((p)
                    =>
            {
                ClearError();
                var _proceedResult = Proceed();
                if (_proceedResult)
                {
                    requestProceed?.Invoke(this);
                }
            }, null));
        }

        private bool isWaitingUser;
        public bool IsWaitingUser
        {
            get => isWaitingUser;
            set => SetProperty(ref isWaitingUser, value);
        }

        private bool isProceedEnabled;
        public bool IsProceedEnabled
        {
            get => isProceedEnabled;
            protected set => SetProperty(ref isProceedEnabled, value);
        }

        public void DisableUI()
        {
            DisableProceedButton();
            IsWaitingUser = false;
        }

        public void EnableUI()
        {
            EnableProceedButton();
            IsWaitingUser = true;
        }

        /// <summary>
        /// Returns the value just assigned, which is always true.
        /// </summary>
        public bool EnableProceedButton()
        {
            return IsProceedEnabled = true;
        }

        public bool DisableProceedButton()
        {
            return IsProceedEnabled = false;
        }

        protected void SetProcessBlocked()
        {
            isProcessBlocked = true;
        }

        /// <summary>
        /// While blocked, nothing is stored and false is returned, so setters that act only on a
        /// true result also skip their follow-up work.
        /// </summary>
        protected override bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (isProcessBlocked)
            {
                return false;
            }

            return base.SetProperty(ref storage, value, propertyName);
        }

        protected virtual void ClearError()
        {
            Error = null;
        }
    }
}
