using DesktopApp.Commands;
using System;
using System.Windows.Input;

namespace DesktopApp.ViewModels.RD.Authorization
{
    class eCheckPasswordPageVM : eAuthorizePageBaseVM
    {
        #region fields

        private string password;
        private bool isRestoringAvailable;
        private ICommand restoreCommand;

        #endregion

        #region events

        public Action OnRequestRestore;
        public Action<string> OnRequestProceed;

        #endregion

        #region constructors

        public eCheckPasswordPageVM(iAuthorizationNavigator _authorizationNavigator) : base(_authorizationNavigator) { }

        #endregion

        #region properties

        public string Password
        {
            get { return password; }
            set
            {
                if (password != value)
                {
                    password = value;
                    PasswordChanged();
                    OnPropertyChanged(nameof(Password));
                }
            }
        }

        public bool IsRestoringAvailable
        {
            get { return isRestoringAvailable; }
            set { SetProperty(ref isRestoringAvailable, value); }
        }

        public ICommand RestoreCommand
        {
            get
            {
                return restoreCommand ?? (restoreCommand = new RelayCommand(p =>
                {
                    OnRequestRestore?.Invoke();
                }));
            }
        }

        #endregion

        #region logics

        private void PasswordChanged()
        {
            ClearError();

            // если набрали все поля - можно нажать Войти
            if (!string.IsNullOrEmpty(Password))
            {
                EnableProceedButton();
            }
            // иначе - Войти нельзя
            else
            {
                DisableProceedButton();
            }
        }

        #endregion

        // по нажатию на кнопку Login
        protected override void Proceed()
        {
            OnRequestProceed?.Invoke(Password);
        }
    }
}
