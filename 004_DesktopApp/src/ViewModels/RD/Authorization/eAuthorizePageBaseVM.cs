/*
 * The base of the authorization page view models: the Proceed command and whether it is enabled,
 * whether the page waits for the user's input, and the errors, which go to the authorization
 * navigator that shows them.
 */
using DesktopApp.Commands;
using MVVM;
using System.Windows.Input;

namespace DesktopApp.ViewModels.RD.Authorization
{
    abstract class eAuthorizePageBaseVM : eDisposableBaseVM
    {
        #region fields

        private readonly iAuthorizationNavigator authorizationNavigator;
        private bool isWaitingUser;
        private bool isProceedEnabled;
        private ICommand proceedCommand;

        #endregion

        #region constructors

        protected eAuthorizePageBaseVM(iAuthorizationNavigator _authorizationNavigator)
        {
            authorizationNavigator = _authorizationNavigator;
        }

        #endregion

        #region properties

        public ICommand ProceedCommand
        {
            get
            {
                return proceedCommand ?? (proceedCommand = new RelayCommand(p =>
                {
                    ClearError();
                    Proceed();
                }));
            }
        }

        // страница ждет ввода пользователя
        public bool IsWaitingUser
        {
            get { return isWaitingUser; }
            set { SetProperty(ref isWaitingUser, value); }
        }

        public bool IsProceedEnabled
        {
            get { return isProceedEnabled; }
            protected set { SetProperty(ref isProceedEnabled, value); }
        }

        #endregion

        #region logics

        // по нажатию на кнопку Proceed
        protected abstract void Proceed();

        public void EnableProceedButton()
        {
            IsProceedEnabled = true;
        }

        public void DisableProceedButton()
        {
            IsProceedEnabled = false;
        }

        public void DisableUI()
        {
            DisableProceedButton();
            IsWaitingUser = false;
        }

        public void ClearError()
        {
            authorizationNavigator?.ClearError();
        }

        public void SetError(string _error)
        {
            authorizationNavigator?.SetError(_error);
        }

        #endregion
    }
}
