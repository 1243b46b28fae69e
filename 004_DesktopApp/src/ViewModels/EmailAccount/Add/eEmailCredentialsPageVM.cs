/*
 * Drives the credentials step of adding an email account. Each credential setter stores its value
 * and runs CredentialsChanged, which clears the error and enables or disables the proceed button
 * according to CanProceed, before notifying the view. The constructor blocks the flow when the
 * single-account setting is on and an account already exists. Proceed accepts only a trimmed,
 * valid address.
 */
using DesktopApp.Extensions;
using DesktopApp.Properties;
using DesktopApp.Services;
using System;
using System.Linq;
using DesktopApp.Enums;
using xClientInterfaces;
using DesktopApp.Model;
using static DesktopApp.Utils.eClientUtils;

namespace DesktopApp.ViewModels.EmailAccount.Add
{
    internal class eEmailCredentialsPageVM : eEmailAddPageBaseVM
    {
        #region Data Properties

        public string Email
        {
            get { return email; }
            set
            {
                // The field is stored before CredentialsChanged runs so CanProceed sees the new
                // value; the other credential setters keep the same order.
                if (email != value)
                {
                    email = value;
                    CredentialsChanged();
                    OnPropertyChanged();
                }
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                if (password != value)
                {
                    password = value;
                    CredentialsChanged();
                    OnPropertyChanged();
                }
            }
        }

        public bool IsEmailEnabled
        {
            get { return isEmailEnabled; }
            set { SetProperty(ref isEmailEnabled, value); }
        }

        public bool ShowAddInfo
        {
            get { return showAddInfo; }
            set { SetProperty(ref showAddInfo, value); }
        }

        public SmtpAuthMethod SmtpAuthMethod
        {
            get { return smtpAuthMethod; }
            set
            {
                if (smtpAuthMethod != value)
                {
                    smtpAuthMethod = value;
                    CredentialsChanged();
                    OnPropertyChanged();
                }
            }
        }

        public string DomainName
        {
            get { return domainName; }
            set
            {
                if (domainName != value)
                {
                    domainName = value;
                    CredentialsChanged();
                    OnPropertyChanged();
                }
            }
        }

        public bool ImapUseDomainName
        {
            get { return imapUseDomainName; }
            set
            {
                if (imapUseDomainName != value)
                {
                    imapUseDomainName = value;
                    CredentialsChanged();
                    OnPropertyChanged();
                }
            }
        }

        public bool ShowAdditionalSettings
        {
            get { return showAdditionalSettings; }
            set
            {
                if (showAdditionalSettings != value)
                {
                    showAdditionalSettings = value;
                    // Toggling additional settings also re-checks the proceed state, though
                    // CanProceed does not read this flag.
                    CredentialsChanged();
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        #region Properties

        #endregion

        #region Public

        public eEmailCredentialsPageVM(string _email, Action<eEmailAddPageBaseVM> _proceedAction) : base(_proceedAction)
        {
            // Assigning through the property runs CredentialsChanged, and with it the virtual
            // CanProceed, during construction.
            Email = _email;
            // The address field is editable only when no address was supplied.
            IsEmailEnabled = string.IsNullOrEmpty(Email);

            var userAccountsList = eClientManager.Instance().Client.EmailAccounts;
            var singleEmailAccount = App.GetService<ISettingsService>().SingleEmailAccount;

            // With the single-account setting on, any existing account blocks the flow; the
            // message names the requested address and the first existing one.
            if ((userAccountsList.Items.Any()) && (singleEmailAccount))
            {
                Error = string.Format(Resources.Err_EmailAccountAlreadyAdded, Email, userAccountsList.Items.First().Email);
                SetProcessBlocked();
            }
        }

        protected void CredentialsChanged()
        {
            ClearError();

            if (CanProceed())
            {
                EnableProceedButton();
            }
            else
            {
                DisableProceedButton();
            }
        }

        protected override bool Proceed()
        {
            // Surrounding whitespace is ignored for validation, but Email itself keeps it.
            string address = Email?.Trim();
            if (address.IsValidAddress())
            {
                return true;
            }

            // An invalid address sets the error text and Proceed returns false.
            Error = Resources.Err_EmailIncorrect;
            return false;
        }

        protected override void ClearError()
        {
            base.ClearError();
            // Clearing an error also hides the additional-info hint.
            ShowAddInfo = false;
        }

        protected virtual bool CanProceed()
        {
            // The domain is required only when ImapUseDomainName is set; for example, true with an
            // empty DomainName gives false even when email and password are filled.
            return !string.IsNullOrEmpty(Password) && !string.IsNullOrEmpty(Email) && (!ImapUseDomainName || !string.IsNullOrEmpty(DomainName));
        }

        #endregion

        #region Private

        private string email;
        private string password;
        private bool isEmailEnabled;
        private bool showAddInfo;
        private string domainName;
        private bool imapUseDomainName;
        private bool showAdditionalSettings;
        /// <summary>
        /// Starts as USE_IMAP_DATA; changing it re-checks the proceed state like the other
        /// credential fields.
        /// </summary>
        private SmtpAuthMethod smtpAuthMethod = SmtpAuthMethod.USE_IMAP_DATA;

        #endregion

    }
}
