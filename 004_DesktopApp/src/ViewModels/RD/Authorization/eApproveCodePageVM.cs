/*
 * The approve-code page of the authorization: the code the service sent, where it was sent (the
 * phone hint), and a request to send it again.
 */
using DesktopApp.Commands;
using DesktopApp.Properties;
using DesktopApp.Utils;
using System;
using System.Windows.Input;

namespace DesktopApp.ViewModels.RD.Authorization
{
    class eApproveCodePageVM : eAuthorizePageBaseVM
    {
        #region fields

        private string code;
        private ICommand resendCommand;

        #endregion

        #region events

        public Action<string> RequestProceed;
        public Action RequestResend;

        #endregion

        #region constructors

        public eApproveCodePageVM(iAuthorizationNavigator _authorizationNavigator, string _phoneHint) : base(_authorizationNavigator)
        {
            PhoneHint = _phoneHint;
        }

        #endregion

        #region properties

        // куда был отправлен код
        public string PhoneHint { get; }

        public string CodeHint => string.Format(Resources.RDAuthorizationPage_CodeHint, PhoneHint);

        public string Code
        {
            get { return code; }
            set
            {
                if (code != value)
                {
                    code = value;
                    CodeChanged();
                    OnPropertyChanged(nameof(Code));
                }
            }
        }

        public ICommand ResendCommand
        {
            get
            {
                return resendCommand ?? (resendCommand = new RelayCommand(p =>
                {
                    ClearError();
                    RequestResend?.Invoke();
                }));
            }
        }

        #endregion

        #region logics

        // код отправлен повторно - введенный ранее больше не действует
        public void OnWaitApproveCode()
        {
            Code = null;
        }

        private void CodeChanged()
        {
            ClearError();

            // если код набран - можно нажать Войти
            if (!string.IsNullOrEmpty(Code))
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

        // по нажатию на кнопку Proceed
        protected override void Proceed()
        {
            if (string.IsNullOrEmpty(Code.GetNumericSubstring()))
            {
                SetError(Resources.Err_CodeEmpty);
                return;
            }

            RequestProceed?.Invoke(Code);
        }
    }
}
