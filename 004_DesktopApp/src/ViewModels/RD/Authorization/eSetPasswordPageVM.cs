using DesktopApp.Extensions;
using System;
using DesktopApp.Properties;

namespace DesktopApp.ViewModels.RD.Authorization
{
    class eSetPasswordPageVM : eAuthorizePageBaseVM
    {
        #region vars

        private string password;
        private string passwordConfirmation;
        private string passwordValidationError;
        private string passwordConfirmationValidationError;

        #endregion

        #region events

        public Action<string> OnRequestSetPassword;

        #endregion

        public eSetPasswordPageVM(iAuthorizationNavigator _authorizationNavigator) : base(_authorizationNavigator) {}

        #region props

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

        public string PasswordConfirmation
        {
            get { return passwordConfirmation; }
            set
            {
                if (passwordConfirmation != value)
                {
                    passwordConfirmation = value;
                    PasswordChanged();
                    OnPropertyChanged(nameof(PasswordConfirmation));
                }
            }
        }

        public string PasswordValidationError
        {
            get
            {
                return passwordValidationError;
            }
            protected set
            {
                SetProperty(ref passwordValidationError, value);
            }
        }

        public string PasswordConfirmationValidationError
        {
            get
            {
                return passwordConfirmationValidationError;
            }
            protected set
            {
                SetProperty(ref passwordConfirmationValidationError, value);
            }
        }

        #endregion

        protected override void Proceed()
        {
            // проверим на сложнсть пароля
            if (!Password.CheckNewPasswordComplexity())
            {
                PasswordValidationError = Resources.Err_PasswordNotSatisfySecureCriteria;
                SetError(PasswordValidationError);
                return;
            }
            // если пароли не равны - покажем ошибку
            if (!Equals(Password, PasswordConfirmation))
            {
                PasswordValidationError = Resources.Err_PasswordsEqual;
                PasswordConfirmationValidationError = Resources.Err_PasswordsEqual;
                SetError(PasswordValidationError);
                return;
            }

            // просим отправить пароль
            OnRequestSetPassword?.Invoke(Password);
        }

        #region logics

        private void PasswordChanged()
        {
            // очистим ошибки
            PasswordValidationError = null;
            PasswordConfirmationValidationError = null;

            ClearError();


            // если набрали все поля - можно нажать Войти
            if (!string.IsNullOrEmpty(Password) &&
                !string.IsNullOrEmpty(PasswordConfirmation))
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
    }
}
