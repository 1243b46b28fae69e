/*
 * The editing page of one email account. The password and, for an IMAP/SMTP account, the IMAP and
 * SMTP server settings are saved through the account's change of settings: a change shows the
 * navigator's save query, the executor's states show as the process, a failure as the query's
 * error, and SetupSettingsComplete ends it. The account's secure-service (RD) accounts are listed
 * and refreshed here; one is added, authorized or has its password changed on its own page (which
 * brings this page back), is logged out of, or removed after the navigator's query. Removing the
 * account itself is asked the same way; when the removal completes the page goes back (or to the
 * start page when nothing to go back to was given).
 */
using DesktopApp.Commands;
using DesktopApp.Converters;
using DesktopApp.Enums;
using DesktopApp.Extensions;
using DesktopApp.Model;
using DesktopApp.Navigation;
using DesktopApp.Properties;
using DesktopApp.ViewModels.RD.Add;
using DesktopApp.ViewModels.RD.Authorization;
using DesktopApp.Views;
using MVVM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using xClientInterfaces;

namespace DesktopApp.ViewModels
{
    internal class EAEditingVM : BaseVM
    {
        /// <summary>
        /// The server settings of one protocol, as they are edited.
        /// </summary>
        internal class eServerSettingsVM : eBaseVM
        {
            private readonly Action changed;
            private string server;
            private int? port;
            private eConnectionEncryption protection;

            public eServerSettingsVM(string _protocol, Action _changed)
            {
                Protocol = _protocol;
                changed = _changed;
            }

            public string Protocol { get; }

            public string Server
            {
                get => server;
                set { if (SetProperty(ref server, value)) changed(); }
            }

            public int? Port
            {
                get => port;
                set { if (SetProperty(ref port, value)) changed(); }
            }

            public eConnectionEncryption Protection
            {
                get => protection;
                set { if (SetProperty(ref protection, value)) changed(); }
            }
        }

        private readonly Action goBack;
        private readonly iEmailAccounts accounts;
        private readonly iEmailAccount account;
        private readonly iRDAccounts rdAccounts;
        private iRDAccount loggingOutAccount;
        private string password;
        private string errorText;
        private bool isLoading;
        private bool isSettingsChanged;

        public EAEditingVM(INavigator _navigator, string _email, Action _goBack)
            : base(_navigator, _goBack == null ? null : new Action<object>(p => _goBack()), _email)
        {
            goBack = _goBack;
            accounts = eClientManager.Instance().Client.EmailAccounts;
            account = accounts.Find(_email);
            rdAccounts = account.RDAccounts;

            accounts.RemoveComplete += Accounts_RemoveComplete;
            account.SetupSettingsComplete += Account_SetupSettingsComplete;
            account.RDAccountsRefreshed += Account_RDAccountsRefreshed;
            rdAccounts.RemoveComplete += RdAccounts_RemoveComplete;

            account.ChangeSettingsStateChange += Account_ChangeSettingsStateChange;

            using (iEmailConnectionSettings imap = account.IMAPSettings)
            {
                IsImapSmtp = imap != null;
            }
            // An account with no server settings and no sign-in page of its own is an Exchange one.
            IsExchange = !IsImapSmtp && string.IsNullOrEmpty(account.ReceiverLoginURL);

            Imap = new eServerSettingsVM("IMAP", OnSettingsChanged);
            Smtp = new eServerSettingsVM("SMTP", OnSettingsChanged);
            LoadSettings();

            RDAccounts = new ObservableCollection<eRDAccountVM>();
            LoadRdAccounts();

            SaveCommand = new RelayCommand(p => SaveAction());
            DiscardCommand = new RelayCommand(p => DiscardAction());
            RemoveCommand = new RelayCommand(p => ShowRemoveQuery());
            CancelQueryCommand = new RelayCommand(p => CancelQuery());
            AddRdAccountCommand = new RelayCommand(p => AddRdAccount());
            RefreshRdAccountsCommand = new RelayCommand(p => LoadRdAccounts());
            AuthorizeCommand = new RelayCommand(p => Authorize((eRDAccountVM)p), p => IsRdAuthorized(p) == false);
            ChangePasswordCommand = new RelayCommand(p => ChangePassword((eRDAccountVM)p), p => IsRdAuthorized(p) == true);
            LogoutCommand = new RelayCommand(p => Logout((eRDAccountVM)p), p => IsRdAuthorized(p) == true);
            RemoveRdAccountCommand = new RelayCommand(p => ShowRemoveRdQuery((eRDAccountVM)p));
        }

        #region properties

        public bool IsImapSmtp { get; }

        public bool IsExchange { get; }

        public eServerSettingsVM Imap { get; }

        public eServerSettingsVM Smtp { get; }

        /// <summary>
        /// The password typed on the page; null while none was typed, and the account's own is kept.
        /// </summary>
        public string Password
        {
            get => password;
            set
            {
                if (SetProperty(ref password, value))
                    OnSettingsChanged();
            }
        }

        public ObservableCollection<eRDAccountVM> RDAccounts { get; }

        public string ErrorText
        {
            get => errorText;
            private set => SetProperty(ref errorText, value);
        }

        public ICommand SaveCommand { get; }

        public ICommand DiscardCommand { get; }

        public ICommand RemoveCommand { get; }

        public ICommand CancelQueryCommand { get; }

        public ICommand AddRdAccountCommand { get; }

        public ICommand RefreshRdAccountsCommand { get; }

        public ICommand AuthorizeCommand { get; }

        public ICommand ChangePasswordCommand { get; }

        public ICommand LogoutCommand { get; }

        public ICommand RemoveRdAccountCommand { get; }

        #endregion

        #region cleanup

        protected override void CleanUpManagedResources()
        {
            accounts.RemoveComplete -= Accounts_RemoveComplete;
            account.SetupSettingsComplete -= Account_SetupSettingsComplete;
            account.RDAccountsRefreshed -= Account_RDAccountsRefreshed;
            rdAccounts.RemoveComplete -= RdAccounts_RemoveComplete;
            account.ChangeSettingsStateChange -= Account_ChangeSettingsStateChange;

            if (loggingOutAccount != null)
            {
                loggingOutAccount.LogoutComplete -= RdAccount_LogoutComplete;
                loggingOutAccount = null;
            }

            ClearRdAccounts();
            base.CleanUpManagedResources();
        }

        #endregion

        #region server settings

        /// <summary>
        /// Reads the account's server settings into the page; the page then has nothing to save.
        /// </summary>
        private void LoadSettings()
        {
            isLoading = true;
            try
            {
                using (iEmailConnectionSettings imap = account.IMAPSettings)
                using (iEmailConnectionSettings smtp = account.SMTPSettings)
                {
                    SetServerSettings(Imap, imap);
                    SetServerSettings(Smtp, smtp);
                }
                Password = null;
            }
            finally
            {
                isLoading = false;
            }
            isSettingsChanged = false;
        }

        private static void SetServerSettings(eServerSettingsVM _vm, iEmailConnectionSettings _settings)
        {
            _vm.Server = _settings?.Server;
            _vm.Port = _settings?.Port;
            _vm.Protection = _settings?.Encryption ?? eConnectionEncryption.NONE;
        }

        private void OnSettingsChanged()
        {
            if (isLoading || isSettingsChanged)
                return;

            isSettingsChanged = true;
            ShowSaveQuery();
        }

        private void ShowSaveQuery()
        {
            navigator.ShowQuery(new List<eNavigatorQueryButtonVM>
            {
                new eNavigatorQueryButtonVM(Resources.SettingsPage_SaveSettings, SaveCommand, UIA.SaveSettings),
                new eNavigatorQueryButtonVM(Resources.Localization_Discard, DiscardCommand, UIA.DiscardSettings),
            }, eNavigatorQueryType.EMAIL_SETTINGS_SAVE);
        }

        private void DiscardAction()
        {
            navigator.HideQuery();
            LoadSettings();
            // The page is shown again, so that its password box is emptied too.
            navigator.ShowPage(new EmailAccountSettingsPage(), this, true);
        }

        private void SaveAction()
        {
            string error = null;
            if (IsImapSmtp)
            {
                error = ValidateServerSettings(Imap) ?? ValidateServerSettings(Smtp);
            }

            string newPassword = Password ?? account.Password;
            if (error == null && string.IsNullOrEmpty(newPassword))
            {
                error = Resources.Err_PasswordEmpty;
            }

            if (error != null)
            {
                navigator.SetQueryError(error);
                return;
            }

            iEmailConnectionSettings imap = IsImapSmtp ? CreateConnectionSettings(Imap) : null;
            iEmailConnectionSettings smtp = IsImapSmtp ? CreateConnectionSettings(Smtp) : null;

            eEASettingsSetupStartResult result = account.SetupSettings(newPassword, imap, smtp);

            imap?.Dispose();
            smtp?.Dispose();

            if (result == eEASettingsSetupStartResult.SUCCESS)
            {
                navigator.SetQueryError(null);
                navigator.StartProcess(eProcesses.EA_SETUP_SETTINGS);
            }
            else
            {
                navigator.SetQueryError(result.GetResource());
            }
        }

        private string ValidateServerSettings(eServerSettingsVM _vm)
        {
            if (string.IsNullOrEmpty(_vm.Server))
                return Resources.Err_ServerEmpty;

            if (!_vm.Server.IsValidDomainAddress())
                return string.Format(Resources.Err_ServerIncorrect, _vm.Protocol);

            ValidationResult portValidation = ValidateByRule<PortValidationRule>(_vm.Port);
            if (!portValidation.IsValid)
                return (string)portValidation.ErrorContent;

            return null;
        }

        private static iEmailConnectionSettings CreateConnectionSettings(eServerSettingsVM _vm)
        {
            return eClientManager.Instance().ClientManager.CreateEmailConnectionSettings(_vm.Server, (ushort)_vm.Port.Value, _vm.Protection);
        }

        /// <summary>
        /// The executor's states show as the running process; a failure ends it with the reason as
        /// the save query's error. Success is taken from SetupSettingsComplete.
        /// </summary>
        private void Account_ChangeSettingsStateChange(object sender, EA_ChangeSettingsStateChangeEventHandlerArgs e)
        {
            switch (e.CurrState)
            {
                case eEAChangeSettingsExecutorState.SUCCESS:
                    break;

                case eEAChangeSettingsExecutorState.FAIL:
                    navigator.EndProcess();
                    navigator.SetQueryError(e.Error.GetResource());
                    break;

                case eEAChangeSettingsExecutorState.CANCELLED:
                    navigator.EndProcess();
                    break;

                default:
                    navigator.StartProcess(e.CurrState);
                    break;
            }
        }

        private void Account_SetupSettingsComplete(object sender, EventArgs e)
        {
            navigator.EndProcess();
            navigator.HideQuery();
            LoadSettings();
        }

        #endregion

        #region removal of the account

        private void ShowRemoveQuery()
        {
            navigator.ShowQuery(new List<eNavigatorQueryButtonVM>
            {
                new eNavigatorQueryButtonVM(Resources.Localization_RemoveAccount, new RelayCommand(p => RemoveAccount()), UIA.RemoveAccount),
                new eNavigatorQueryButtonVM(Resources.Localization_Cancel, CancelQueryCommand, UIA.CancelRemoveAccount),
            }, eNavigatorQueryType.EMAIL_DELETE, Resources.EAEditPage_RemoveInfo);
        }

        /// <summary>
        /// Closes a removal query; unsaved settings get their save query back.
        /// </summary>
        private void CancelQuery()
        {
            navigator.HideQuery();
            if (isSettingsChanged)
            {
                ShowSaveQuery();
            }
        }

        private void RemoveAccount()
        {
            eEARemoveStartResult result = accounts.Remove(Email);
            if (result == eEARemoveStartResult.SUCCESS)
            {
                navigator.HideQuery();
                navigator.StartProcess(eProcesses.EA_REMOVING);
            }
            else
            {
                navigator.SetQueryError(result.GetResource());
            }
        }

        private void Accounts_RemoveComplete(object sender, EARemoveCompleteEventArgs e)
        {
            if (e.Email != Email)
                return;

            navigator.EndProcess();

            if (goBack != null)
            {
                goBack();
            }
            else
            {
                navigator.ShowPage(new StartPage());
            }
        }

        #endregion

        #region secure-service accounts

        private void LoadRdAccounts()
        {
            ClearRdAccounts();
            foreach (iRDAccount rd in rdAccounts.Items)
            {
                RDAccounts.Add(new eRDAccountVM(rd));
            }
            CommandManager.InvalidateRequerySuggested();
        }

        private void ClearRdAccounts()
        {
            foreach (eRDAccountVM rd in RDAccounts)
            {
                rd.Dispose();
            }
            RDAccounts.Clear();
        }

        private bool? IsRdAuthorized(object _item)
        {
            iRDAccount rd = (_item is eRDAccountVM vm) ? rdAccounts.Find(vm.Service) : null;
            return rd == null ? (bool?)null : rd.State == eRDState.AUTHORIZED;
        }

        /// <summary>
        /// Brings this page back from a page opened here; the page left is cleared. Leaving closed
        /// the save query, so unsaved settings get it back.
        /// </summary>
        private void ShowEditPage()
        {
            LoadRdAccounts();
            navigator.ShowPage(new EmailAccountSettingsPage(), this, true);
            if (isSettingsChanged)
            {
                ShowSaveQuery();
            }
        }

        private void AddRdAccount()
        {
            var vm = new eRdAddVM(navigator, p => ShowEditPage(), account);
            navigator.ShowPage(new RdAddPage(), vm, false);
        }

        private void Authorize(eRDAccountVM _item)
        {
            var vm = new eRdAuthorizationExVM(navigator, p => ShowEditPage(), rdAccounts.Find(_item.Service));
            navigator.ShowPage(new RdAccountAuthorizePageEx(), vm, false);
        }

        private void ChangePassword(eRDAccountVM _item)
        {
            var vm = new RdAccountChangePasswordVM(navigator, rdAccounts.Find(_item.Service), p => ShowEditPage());
            navigator.ShowPage(new RdAccountChangePasswordPage(), vm, false);
        }

        private void Logout(eRDAccountVM _item)
        {
            ErrorText = null;

            iRDAccount rd = rdAccounts.Find(_item.Service);
            rd.LogoutComplete += RdAccount_LogoutComplete;

            eRDAccountLogoutStartResult result = rd.Logout();
            if (result == eRDAccountLogoutStartResult.SUCCESS)
            {
                loggingOutAccount = rd;
                navigator.StartProcess(eProcesses.RD_LOGGING_OUT);
            }
            else
            {
                rd.LogoutComplete -= RdAccount_LogoutComplete;
                ErrorText = result.GetResource();
            }
        }

        private void RdAccount_LogoutComplete(object sender, EventArgs e)
        {
            ((iRDAccount)sender).LogoutComplete -= RdAccount_LogoutComplete;
            loggingOutAccount = null;

            navigator.EndProcess();
            LoadRdAccounts();
        }

        private void ShowRemoveRdQuery(eRDAccountVM _item)
        {
            string service = _item.Service;
            navigator.ShowQuery(new List<eNavigatorQueryButtonVM>
            {
                new eNavigatorQueryButtonVM(Resources.Localization_RemoveAccount, new RelayCommand(p => RemoveRdAccount(service)), UIA.Remove),
                new eNavigatorQueryButtonVM(Resources.Localization_Cancel, CancelQueryCommand, UIA.CancelRemoveAccount),
            }, eNavigatorQueryType.RD_DELETE, Resources.RDEditPage_RemoveInfo);
        }

        private void RemoveRdAccount(string _service)
        {
            eRDAccountRemoveStartResult result = rdAccounts.Remove(_service);
            if (result == eRDAccountRemoveStartResult.SUCCESS)
            {
                CancelQuery();
                navigator.StartProcess(eProcesses.RD_REMOVING);
            }
            else
            {
                navigator.SetQueryError(result.GetResource());
            }
        }

        private void RdAccounts_RemoveComplete(object sender, RDEventArgs e)
        {
            navigator.EndProcess();
            LoadRdAccounts();
        }

        private void Account_RDAccountsRefreshed(object sender, EventArgs e)
        {
            LoadRdAccounts();
        }

        #endregion
    }
}
