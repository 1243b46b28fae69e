/*
 * Runs the steps that open a secure-email link as a state machine. The steps are: check which
 * local email accounts may read the link, let the user pick or add one, connect it (through a
 * browser OAuth flow when required), find or add the RD account for the link's service, authorize
 * it, and finally navigate to the page that shows the message. ProceedAction calls NextState
 * repeatedly while it returns true. A stage that starts asynchronous work returns false, and the
 * matching event handler or callback later sets currentState and calls ProceedAction again. All
 * stages share currentState, SelectedEmail, Email, Service, emailAccount and rdAccount.
 */
using DesktopApp.Navigation;
using DesktopApp.Utils.DI;
using DesktopApp.Views;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using xClientInterfaces;
using xClientInterfaces.Client;
using DesktopApp.ViewModels.EmailAccount;
using DesktopApp.ViewModels.EmailAccount.Add;
using DesktopApp.Extensions;
using System.Threading.Tasks;

namespace DesktopApp.ViewModels
{
    using System.Windows.Controls;
    using DesktopApp.Services;
    using DesktopApp.Services.Transient;
    using DesktopApp.Utils;

    class OpenSecureEmailVM : BaseVM, IDisposable
    {
        /// <summary>
        /// Read from the settings service on every access rather than cached, so each stage sees
        /// the current setting.
        /// </summary>
        bool singleEmailAccount => App.GetService<ISettingsService>().SingleEmailAccount;
        /// <summary>
        /// NextState has no case for EA_Add or EA_ConnectFail, so while in either of them it does
        /// nothing and returns false until a handler assigns another state.
        /// </summary>
        enum OpenStates
        {
            Initialization,

            EA_Check,
            EA_Select,
            EA_Add,
            EA_Connect,
            EA_ConnectFail,

            RD_Select,
            RD_Add,
            RD_Authorize,

            CryptomailLoad,
        }

        OpenStates currentState;
        iClient client;
        iEmailAccount emailAccount;
        iRDAccount rdAccount;
        iEAAddExecutor eaAddExecutor;
        iRDAAddExecutor rdAddExecutor;
        /// <summary>
        /// Set once in the constructor when a non-empty address was given; InitEmailAccount uses it
        /// to switch to the add form when that address has no local account.
        /// </summary>
        readonly bool isEmailDefined;

        /// <summary>
        /// Holds the scoped OAuth authenticator while the browser flow is pending, so cleanup and
        /// AuthWebViewCanceledOrFailed can dispose it.
        /// </summary>
        IDisposable oauthAuthScope;



        public bool IsCryptomailLoading { get; private set; }
        public ICommand ProceedCommand { get; }


        public ICommand ChooseEmailAccountCommand { get; }
        public ICommand AddNewEmailCommand { get; }
        public ICommand GoToEmailSettings { get; }

        /// <summary>
        /// Sentinel value for SelectedEmail meaning a new account must be added; NextState skips
        /// InitEmailAccount while it is selected.
        /// </summary>
        const string NEW_EMAIL = "<NEW EMAIL>";
        bool isWaiting;
        public bool IsWaiting { get => isWaiting; set => SetProperty(ref isWaiting, value); }

        bool hasError;
        public bool HasError { get => hasError; set => SetProperty(ref hasError, value); }

        string errorText;
        public string ErrorText
        {
            get => errorText;
            set
            {
                // Setting any non-empty text also sets HasError, which disables ProceedCommand
                // through its can-execute; null or empty text clears the error.
                if(errorText != value)
                {
                    errorText = value;
                    HasError = !string.IsNullOrEmpty(ErrorText);
                    OnPropertyChanged(nameof(ErrorText));
                }
            }
        }

        RD.Authorization.eRdAuthorizationExVM authDataContext;
        public RD.Authorization.eRdAuthorizationExVM AuthDataContext
        {
            get => authDataContext;
            private set => SetProperty(ref authDataContext, value);
        }

        EmailAddVM addEmailDataContext;
        public EmailAddVM AddEmailDataContext
        {
            get => addEmailDataContext;
            private set => SetProperty(ref addEmailDataContext, value);
        }

        bool isAddingEmail;
        public bool IsAddingEmail { get => isAddingEmail; private set => SetProperty(ref isAddingEmail, value); }
        bool isEmailPicking;
        public bool IsEmailPicking { get => isEmailPicking; private set => SetProperty(ref isEmailPicking, value); }
        bool showEmailSettingsJumpLink;
        public bool ShowEmailSettingsJumpLink { get => showEmailSettingsJumpLink; private set => SetProperty(ref showEmailSettingsJumpLink, value); }

        string selectedEmail;
        public string SelectedEmail { get => selectedEmail; set => SetProperty(ref selectedEmail, value); }
        bool isEmailEnabled;
        public bool IsEmailEnabled { get => isEmailEnabled; set => SetProperty(ref isEmailEnabled, value); }

        bool isEmailAccountConnecting;
        public bool IsEmailAccountConnecting { get => isEmailAccountConnecting; set => SetProperty(ref isEmailAccountConnecting, value); }
        string emailAccountDescription;
        public string EmailAccountDescription { get => emailAccountDescription; set => SetProperty(ref emailAccountDescription, value); }

        public iStealthLink Link { get; }
        string linkStr;
        public string LinkStr { get => linkStr; private set => SetProperty(ref linkStr, value); }
        public ObservableCollection<eEmailAccountBaseVM> AvailableEmails { get; }

        bool isRdAccountConnecting;
        public bool IsRdAccountConnecting { get => isRdAccountConnecting; set => SetProperty(ref isRdAccountConnecting, value); }



        /// <summary>
        /// Passes a null email, so isEmailDefined is false and the flow decides the account from
        /// the access check.
        /// </summary>
        public OpenSecureEmailVM(INavigator navigator, iStealthLink link, Action<object> goBack) : this(navigator, null, link, goBack) { }
        public OpenSecureEmailVM(INavigator navigator, string email, iStealthLink link, Action<object> goBack) : base(navigator, goBack, email)
        {
            AvailableEmails = new ObservableCollection<eEmailAccountBaseVM>();
            Link = link;
            LinkStr = link.Value;
            SelectedEmail = email;
            isEmailDefined = !string.IsNullOrEmpty(email);

            Service = link.ServiceId;
            // Proceed re-runs the machine from currentState, so it retries the stage that stopped,
            // but only while no error text is set.
            ProceedCommand = new Commands.RelayCommand((p) => ProceedAction(), (p) => !HasError);
            ChooseEmailAccountCommand = new Commands.RelayCommand(p => OnRequestChooseEmailAccount(p));
            AddNewEmailCommand = new Commands.RelayCommand(p => OnRequestAddNewEmail());
            GoToEmailSettings = new Commands.RelayCommand(p => OnRequestOpenEmailSettings());

            Logger.Info($".ctor(Link:{Link}, Service:{Service})");
            client = Model.eClientManager.Instance().Client;
            // Subscribed before the first ProceedAction because that pass may start the access
            // check whose completion arrives through this event.
            client.CheckEmailsAccessByLinkComplete += Client_CheckEmailsAccessByLinkComplete;
            ProceedAction();
        }




        /// <summary>
        /// Setting the sentinel and proceeding makes a pending EA_Select stage open the add form.
        /// </summary>
        void OnRequestAddNewEmail()
        {
            SelectedEmail = NEW_EMAIL;
            ProceedAction();
        }

        void OnRequestOpenEmailSettings()
        {
            var page = new EmailAccountSettingsPage();
            var vm = new EAEditingVM(navigator, Email, null);
            navigator.ShowPage(page, vm, clearViewModel: true);
        }

        void OnRequestChooseEmailAccount(object p)
        {
            // The parameter is expected to be an item from AvailableEmails; any other type makes
            // the cast throw.
            var vm = (eEmailAccountBaseVM)p;
            SelectedEmail = vm.Email;

            IsEmailPicking = false;

            ProceedAction();
        }

        protected override void CleanUpManagedResources()
        {
            // The OAuth scope is disposed first, then accounts are released (logging out ones
            // still mid-login), then executors, with a busy email-add executor cancelled before
            // disposal.
            DisposeBrowserBasedAuthorizer();

            ReleaseEmailAccount();
            ReleaseRdAccount();
            ReleaseRdAddExecutor();

            if (eaAddExecutor != null)
            {
                if (eaAddExecutor.CheckBusy())
                {
                    eaAddExecutor.Cancel();
                }
                eaAddExecutor.Dispose();
                eaAddExecutor = null;
            }

            DisposeAuthDataContext();
            DisposeAddDataContext();

            client.CheckEmailsAccessByLinkComplete -= Client_CheckEmailsAccessByLinkComplete;
            client = null;

            base.CleanUpManagedResources();
        }

        void DisposeAuthDataContext()
        {
            if (AuthDataContext != null)
            {
                AuthDataContext.Dispose();
                AuthDataContext = null;
            }
        }

        void DisposeAddDataContext()
        {
            if (AddEmailDataContext != null)
            {
                AddEmailDataContext.Dispose();
                AddEmailDataContext = null;
            }

        }

        void InitEmailAccount(string email)
        {
            // Returns early when the same account is already held, so repeated NextState passes do
            // not attach the state handler twice.
            if (emailAccount?.Email == email)
                return;

            ReleaseEmailAccount();
            emailAccount = client.EmailAccounts.Find(email);

            if (emailAccount == null)
            {
                // Example: constructed with an address that has no local account, in multi-account
                // mode, so SelectedEmail becomes NEW_EMAIL and EA_Select opens the add form
                // instead of waiting.
                if (isEmailDefined && (singleEmailAccount == false))
                {
                    SelectedEmail = NEW_EMAIL;
                }

                return;
            }

            emailAccount.ImapConnectionStateChange += EA_ImapConnectionStateChange;
        }

        void ReleaseEmailAccount()
        {
            if (emailAccount == null) return;
            emailAccount.ImapConnectionStateChange -= EA_ImapConnectionStateChange;

            // Only an account that is connecting or waiting for the OAuth redirect is logged out;
            // a connected one is left connected.
            switch (emailAccount.ReceiverState)
            {
                case eEmailConnectionState.WAIT_FOR_REDIRECT_URL_WITH_TOKEN:
                case eEmailConnectionState.CONNECTING:
                    emailAccount.ReceiverLogout();
                    break;
            }

            emailAccount = null;
        }

        void InitRdAccount(string service)
        {
            // Skips the lookup when the held RD account already matches both the current email
            // login and the service. Callers need emailAccount set, since it is dereferenced
            // below.
            if ((rdAccount?.ClientId.EmailLogin == emailAccount?.Email) && (rdAccount?.ClientId.ServiceId == service))
                return;

            ReleaseRdAccount();

            // Find is only called when the account has any RD accounts; a null result makes
            // StageRDSelect choose RD_Add.
            rdAccount = emailAccount.RDAccounts.Items.Any() ? emailAccount.RDAccounts.Find(service) : null;
        }

        void ReleaseRdAccount()
        {
            rdAccount = null;
        }

        void ReleaseRdAddExecutor()
        {
            if (rdAddExecutor == null) return;
            rdAddExecutor.AddingStateChange -= RD_AddingStateChange;
            rdAddExecutor.Dispose();
            rdAddExecutor = null;
        }

        void ProceedAction()
        {
            // IsWaiting is cleared on each step and set again by the stage that blocks. Through
            // the recursion, synchronous transitions such as Initialization, EA_Check, EA_Select,
            // EA_Connect and RD_Select can run inside one call.
            IsWaiting = false;
            if (NextState())
            {
                ProceedAction();
            }
        }

        bool NextState()
        {
            Logger.Trace($"{nameof(NextState)}({currentState})");
            bool goNext = false;

            // Resolving the account before the switch keeps emailAccount in step with whatever
            // SelectedEmail the user or a handler chose.
            if (SelectedEmail != NEW_EMAIL)
            {
                InitEmailAccount(SelectedEmail);
            }

            // Stages write the new state through the ref argument, and it is stored after the
            // switch. States handled by Start_ methods keep their state, so Proceed would start
            // them again.
            var nextState = currentState;
            switch (currentState)
            {
                #region Open secure email
                case OpenStates.Initialization:
                    goNext = StageInit(ref nextState);
                    break;

                #region Email account pick or add
                case OpenStates.EA_Check:
                    goNext = StageEACheck(ref nextState);
                    break;
                case OpenStates.EA_Select:
                    goNext = StageEASelect(ref nextState);
                    break;
                case OpenStates.EA_Connect:
                    goNext = StageEAConnect(ref nextState);
                    break;
                #endregion

                #region RD account pick or connect
                case OpenStates.RD_Select:
                    goNext = StageRDSelect(ref nextState);
                    break;
                case OpenStates.RD_Add:
                    // Returns false; the flow continues from RD_AddingStateChange once the
                    // executor reports.
                    Start_RDAdd(Email);
                    break;
                case OpenStates.RD_Authorize:
                    Start_RDAuthorize(Service);
                    break;
                #endregion
                case OpenStates.CryptomailLoad:
                    // Final stage: it leaves this page, so nothing advances the state further.
                    Stage_CryptomailLoad();
                    break;
                    #endregion
            }
            currentState = nextState;
            return goNext;
        }

        private bool StageInit(ref OpenStates nextState)
        {
            // With an error present the machine stays in Initialization and stops.
            if (HasError)
                return false;

            IsWaiting = true;
            IsEmailAccountConnecting = true;
            nextState = OpenStates.EA_Check;
            return true;
        }

        private bool StageEACheck(ref OpenStates nextState)
        {
            bool goNext = false;

            // An invalid link sets the error and leaves the state at EA_Check.
            if (!Link.IsValid)
            {
                var loc = App.GetService<UI.Localization.ILocalizationService>();
                ErrorText = loc.Localize("ShowPage_FAIL_LINK_INVALID");
            }
            else if (client.EmailAccounts.Items.IsEmpty())
            {
                // With no local accounts there is nothing to check, so it goes straight to the add
                // form.
                SelectedEmail = NEW_EMAIL;
                nextState = OpenStates.EA_Select;
                goNext = true;
            }
            else
            {
                // Returns false after moving to EA_Select; Client_CheckEmailsAccessByLinkComplete
                // resumes the loop once results arrive.
                navigator.StartProcess(eProcesses.EA_CHECKING);
                client.CheckEmailsAccessByLink(Link);

                nextState = OpenStates.EA_Select;
            }

            return goNext;
        }

        private bool StageEASelect(ref OpenStates nextState)
        {
            bool goNext = false;
            // Opens the add form and stays in EA_Add until the form calls OnEmailAdded.
            if (SelectedEmail == NEW_EMAIL)
            {
                AddEmailDataContext = new EmailAddVM(navigator, (obj) => { OnEmailAdded(); }, Email);
                IsAddingEmail = true;
                IsEmailPicking = false;
                IsWaiting = true;

                nextState = OpenStates.EA_Add;
                goNext = false;
            }
            else
            if(emailAccount == null)
            {
                // No account is resolved yet, for example while several candidates are listed and
                // the user has not chosen; the machine stays in EA_Select and waits.
                IsWaiting = true;
            }
            else if (emailAccount.ReceiverState == eEmailConnectionState.CONNECTED)
            {
                Email = SelectedEmail;
                nextState = OpenStates.RD_Select;
                goNext = true;
            }
            else
            {
                Email = SelectedEmail;
                nextState = OpenStates.EA_Connect;
                goNext = true;
            }

            // In single-account mode Email follows the selection even in the waiting branch.
            if (singleEmailAccount && SelectedEmail != NEW_EMAIL)
            {
                Email = SelectedEmail;
            }

            return goNext;
        }

        void OnEmailAdded()
        {
            IsAddingEmail = false;
            // Reads the new address before disposing the form, then resolves the account. The
            // state is chosen directly, skipping EA_Connect when the account is already connected.
            Email = AddEmailDataContext.Email;
            AddEmailDataContext.Dispose();
            InitEmailAccount(Email);
            currentState = emailAccount.ReceiverState == eEmailConnectionState.CONNECTED ?
                OpenStates.RD_Select :
                OpenStates.EA_Connect;

            ProceedAction();
        }

        private bool StageEAConnect(ref OpenStates nextState)
        {
            // Closed or failed states start a login, in-progress states only show progress, and a
            // pending redirect opens the OAuth window; all of these wait for
            // EA_ImapConnectionStateChange.
            switch (emailAccount.ReceiverState)
            {
                case eEmailConnectionState.DISCONNECTED:
                case eEmailConnectionState.CONNECT_FAIL:
                case eEmailConnectionState.OFF:
                    Start_EAConnect();
                    return false;

                case eEmailConnectionState.CONNECTING:
                case eEmailConnectionState.CHECKING_REDIRECT_URL_WITH_TOKEN:
                    navigator.StartProcess(eProcesses.EA_CONNECTING);
                    return false;

                case eEmailConnectionState.CONNECTED:
                    nextState = OpenStates.RD_Select;
                    return true;

                case eEmailConnectionState.WAIT_FOR_REDIRECT_URL_WITH_TOKEN:
                    navigator.StartProcess(eProcesses.EA_CONNECTING);
                    ShowOAuthWindow();
                    return false;
            }

            // Any receiver state not listed leaves EA_Connect unchanged and stops.
            return false;
        }

        private bool StageRDSelect(ref OpenStates nextState)
        {
            bool goNext = false;
            IsEmailAccountConnecting = false;
            EmailAccountDescription = string.Format(Properties.Resources.OpenPage_EmailDescription, Email);
            InitRdAccount(Service);

            if (rdAccount == null)
            {
                nextState = OpenStates.RD_Add;
                goNext = true;
            }
            else
            {
                // RD states other than AUTHORIZED and LOGGED_OUT leave nextState at RD_Select, so
                // the loop stops here.
                switch (rdAccount.State)
                {
                    case eRDState.AUTHORIZED:
                        nextState = OpenStates.CryptomailLoad;
                        goNext = true;
                        break;

                    case eRDState.LOGGED_OUT:
                        nextState = OpenStates.RD_Authorize;
                        goNext = true;
                        break;
                }
            }
            return goNext;
        }

        private void Stage_CryptomailLoad()
        {
            IsRdAccountConnecting = false;
            IsCryptomailLoading = true;
            Start_CryptomailLoad(Email, Link);
        }

        private void Client_CheckEmailsAccessByLinkComplete(object sender, CheckEmailsAccessByLinkEventArgs e)
        {
            // The client raises this for every checked link, so results for other links are
            // ignored.
            if (Link.Equals(e.Link) == false)
                return;

            navigator.EndProcess();

            if (e.Result == eCheckEmailsAccessResult.SUCCESS)
            {
                IsEmailPicking = true;

                AvailableEmails.Clear();

                // Accounts with NO_ACCESS are dropped and the rest are ordered by check result,
                // then restrictions, then address. None leads to the add form, exactly one is
                // selected automatically, and two or more are listed for the user to pick.
                var emails = e.EmailsAccess.Where(a => a.CheckResult != eEmailAccessCheckResult.NO_ACCESS)
                    .OrderBy(a => a.CheckResult)
                    .ThenBy(a => a.Restrictions)
                    .ThenBy(a => a.Email)
                    .Select(a => a.Email)
                    .ToList();

                if (emails.Any() == false)
                {
                    SelectedEmail = NEW_EMAIL;
                }
                else if (emails.Count == 1)
                {
                    SelectedEmail = emails.First();
                }
                else
                {
                    emails.ForEach(email => AvailableEmails.Add(new eEmailAccountBaseVM(email)));
                }
            }
            else
            {
                var loc = App.GetService<UI.Localization.ILocalizationService>();
                // The resource key is built from the result's enum name, e.g. a result named X is
                // looked up as "ShowPage_X".
                ErrorText = loc.Localize($"ShowPage_{e.Result}");
            }

            // Resumes at EA_Select, which StageEACheck had already set.
            ProceedAction();
        }

        void Start_EAConnect()
        {
            InitEmailAccount(Email);
            // If login cannot start, the error is shown and the state stays EA_Connect; on
            // success, progress is shown and the outcome arrives through
            // EA_ImapConnectionStateChange.
            var er = emailAccount.ReceiverLogin();

            if (er != eEALoginStartResult.SUCCESS)
            {
                IsWaiting = true;
                ErrorText = er.GetResource();
                return;
            }

            navigator.StartProcess(eProcesses.EA_CONNECTING);
        }

        private void EA_ImapConnectionStateChange(object sender, EAConnectionStateChangeEventArgs e)
        {
            // Only reacts while this page is connecting or has failed to connect, so state changes
            // of the account at other times are ignored.
            if (currentState == OpenStates.EA_Connect ||
                currentState == OpenStates.EA_ConnectFail)
            {
                switch (e.CurrState)
                {
                    case eEmailConnectionState.WAIT_FOR_REDIRECT_URL_WITH_TOKEN:
                        {
                            OnImapState_WAIT_FOR_REDIRECT_URL_WITH_TOKEN(e);
                        }
                        break;

                    case eEmailConnectionState.CONNECTING:
                    case eEmailConnectionState.CHECKING_REDIRECT_URL_WITH_TOKEN:
                        // The connection state itself is passed as the process to display.
                        navigator.StartProcess(e.CurrState);
                        break;

                    case eEmailConnectionState.CONNECT_FAIL:
                        navigator.EndProcess();
                        IsWaiting = true;
                        ErrorText = e.Error.GetResource();
                        ShowEmailSettingsJumpLink = true;
                        // Recording the failure stops NextState from acting until the user changes
                        // the selection or something else resets the state.
                        currentState = OpenStates.EA_ConnectFail;
                        break;

                    case eEmailConnectionState.CONNECTED:
                        // Assigns the state directly, because this handler runs outside NextState,
                        // then resumes the loop.
                        currentState = OpenStates.RD_Select;
                        ProceedAction();
                        break;
                }

            }
        }

        private void OnImapState_WAIT_FOR_REDIRECT_URL_WITH_TOKEN(EAConnectionStateChangeEventArgs e)
        {
            // A move from CONNECTING straight to waiting for a redirect is treated as a failed
            // login and reported with the account's fail reason; any other previous state opens
            // the browser flow.
            if (e.PrevState == eEmailConnectionState.CONNECTING)
            {
                ErrorText = Properties.Resources.Err_CannotReadEmail + " "
                    + emailAccount.ReceiverFailLoginReason.GetResource();

                navigator.EndProcess();
                currentState = OpenStates.EA_ConnectFail;
            }
            else
            {
                ShowOAuthWindow();
            }
        }

        private void ShowOAuthWindow()
        {
            var inputUrl = emailAccount.ReceiverLoginURL;
            // Without a login URL the browser flow cannot start, so the error is shown and the
            // state becomes EA_ConnectFail.
            if(string.IsNullOrEmpty(inputUrl))
            {
                ErrorText = Properties.Resources.Localization_AnErrorHasOccured;
                currentState = OpenStates.EA_ConnectFail;
                return;
            }

            ShowOAuthWindow(inputUrl);
        }

        private async void ShowOAuthWindow(string _url)
        {
            var scope = App.GetScopedService<IOAuth2Authentificator>();
            // Kept in the field so that disposing this view model while the await is pending can
            // dispose the authenticator.
            oauthAuthScope = scope;

            // ConfigureAwait(true) resumes on the captured context, so the bound properties below
            // are updated there.
            var outputUrl = (await scope.Value.AuthAsync(_url).ConfigureAwait(true));

            // Skips the result if this view model was disposed during the await, since
            // emailAccount has been released by then.
            if(!IsDisposedOrDisposing)
            {
                // A non-null URL is handed back to the account, whose next state change arrives
                // through EA_ImapConnectionStateChange; null means the flow was cancelled or
                // failed.
                if(outputUrl != null)
                    emailAccount.ReceiverLoginProcessRedirectURLWithToken(outputUrl);
                else
                {
                    AuthWebViewCanceledOrFailed();
                    ErrorText = Properties.Resources.Localization_AnErrorHasOccured;
                }
            }

            scope.Dispose();
        }

        void AuthWebViewCanceledOrFailed()
        {
            navigator.EndProcess();
            DisposeBrowserBasedAuthorizer();
            currentState = OpenStates.EA_ConnectFail;
        }

        private void DisposeBrowserBasedAuthorizer()
        {
            oauthAuthScope = eDisposeUtils.DisposeSafe(oauthAuthScope);
        }

        /// <summary>
        /// Only one RD add executor is held at a time, so any previous one is released before a new
        /// one is taken for Service.
        /// </summary>
        void Start_RDAdd(string email)
        {
            InitEmailAccount(email);

            ReleaseRdAddExecutor();
            var ae = emailAccount.RDAccounts.GetAddExecutor(Service);
            rdAddExecutor = ae;
            ae.AddingStateChange += RD_AddingStateChange;
            var result = ae.Start();
            // If Start leaves the executor in FAIL synchronously, the handler is detached and the
            // error shown; otherwise progress is shown and the result arrives through
            // RD_AddingStateChange.
            if (ae.State != eRDAAddExecutorState.FAIL)
            {
                navigator.StartProcess(eProcesses.RD_ADDING);
                return;
            }
            ae.AddingStateChange -= RD_AddingStateChange;
            IsWaiting = true;
            ErrorText = ae.Result.GetResource();
        }

        private void RD_AddingStateChange(object sender, RDAddStateChangeEventArgs e)
        {
            var ae = (iRDAAddExecutor)sender;

            // Only the executor for this link's service is handled. It is detached once complete,
            // and success moves to RD_Authorize.
            if (ae.ServiceId == Service)
            {
                if (ae.IsComplete)
                {
                    ae.AddingStateChange -= RD_AddingStateChange;
                }
                if (ae.IsSuccess)
                {
                    currentState = OpenStates.RD_Authorize;
                    ProceedAction();
                }
                else if (ae.IsComplete)
                {
                    navigator.EndProcess();
                    IsWaiting = true;
                    ErrorText = ae.Result.GetResource();
                }
            }
        }

        void Start_RDAuthorize(string service)
        {
            // Runs after a successful add or for a logged-out account, so the lookup is expected
            // to find the RD account for the child authorization view model.
            InitRdAccount(service);
            AuthDataContext = new RD.Authorization.eRdAuthorizationExVM(navigator, OnAuthCompleted, rdAccount);
            IsRdAccountConnecting = true;
        }

        private void OnAuthCompleted(object a)
        {
            // Called by the authorization view model when it finishes; the state is set directly
            // and the loop resumes into the final stage.
            currentState = OpenStates.CryptomailLoad;
            ProceedAction();
        }

        void Start_CryptomailLoad(string email, iStealthLink link)
        {
            var page = new ShowSecureEmailPage();

            // The new page gets the same link and account address, and its go-back action is
            // forwarded to this page's GoBackExecute.
            var vm = new ShowSecureEmailVM(navigator, email, link, s => GoBackExecute(s));

            navigator.ShowPage(page, vm, clearViewModel: true);
        }

    }
}
