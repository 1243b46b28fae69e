/*
 * Credentials page for Exchange Web Services that adds a server address to the base credentials.
 * Proceed is possible only when the base conditions hold and the address is non-empty. Proceed
 * runs the base validation first and then checks the address as a domain. The setter recomputes
 * the state only when SetProperty reports a stored change, so nothing is recomputed while the page
 * is blocked.
 */
using DesktopApp.Extensions;
using DesktopApp.Properties;
using System;

namespace DesktopApp.ViewModels.EmailAccount.Add
{
    internal class eEmailCredentialsEWSPageVM : eEmailCredentialsPageVM
    {
        private string serverAddress;

        public eEmailCredentialsEWSPageVM(string _email, Action<eEmailAddPageBaseVM> _proceedFunc)
            : base(_email, _proceedFunc)
        {
        }

        public string ServerAddress
        {
            get => serverAddress;
            set
            {
                if (SetProperty(ref serverAddress, value))
                {
                    CredentialsChanged();
                }
            }
        }

        protected override bool CanProceed()
        {
            return base.CanProceed()
                && !string.IsNullOrEmpty(ServerAddress);
        }

        protected override bool Proceed()
        {
            // Base validation runs first, so its error message takes precedence.
            var _result = base.Proceed();
            if (!_result)
            {
                return false;
            }

            var _isValidUrl = ServerAddress.IsValidDomainAddress();
            if (!_isValidUrl)
            {
                Error = string.Format(Resources.Err_ServerIncorrect, Resources.Localization_Email__Server);
                return false;
            }

            return true;
        }
    }
}
