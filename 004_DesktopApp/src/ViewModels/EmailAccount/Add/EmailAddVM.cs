/*
 * Runs the add-email-account wizard: it shows a provider chooser, then either starts an OAuth2 add
 * or shows a credentials page, and afterwards follows an add executor through its state changes.
 * The executor comes from the account collection's AddingStateChange event rather than being
 * created here. Each state either shows busy progress through the navigator, swaps or updates the
 * current Page to ask for input, or ends the wizard. Page proceed callbacks (RequestSet…) send the
 * user's input back to the executor, or start a fresh add when no executor is waiting. OAuth
 * states open a browser-based authenticator and pass the returned redirect URL to the executor.
 * Cleanup unsubscribes from the event and releases the executor and the authenticator scope.
 */
using DesktopApp.Enums;
using DesktopApp.Extensions;
using DesktopApp.Model;
using DesktopApp.Navigation;
using DesktopApp.Properties;
using DesktopApp.Services.Transient;
using DesktopApp.Utils;
using System;
using System.Threading.Tasks;
using xClientInterfaces;

namespace DesktopApp.ViewModels.EmailAccount.Add
{
    internal class EmailAddVM : BaseVM
    {
        /// <summary>
        /// Account collection from the client singleton; it raises the state events this view model
        /// follows, and cleanup sets it to null after unsubscribing.
        /// </summary>
        private iEmailAccounts accounts;
        /// <summary>
        /// Captured from the sender of the first state event after each reset; DisposeAddExecutor
        /// sets it back to null, so the next event captures whichever executor raised it.
        /// </summary>
        private iEAAddExecutor addExecutor;
        /// <summary>
        /// Chosen in the credentials step and reused later when IMAP settings are submitted.
        /// </summary>
        private string domainName;
        /// <summary>
        /// Chosen in the credentials step and reused later when SMTP settings are submitted.
        /// </summary>
        private bool smtpUseAnonymous;
        /// <summary>
        /// Set from the chosen provider; it picks the credentials page type and is passed to both
        /// add calls on the account collection.
        /// </summary>
        private eEmailServiceType emailServiceType;
        /// <summary>
        /// Holds the scoped OAuth authenticator while a browser login is pending, so cleanup can
        /// dispose it if the wizard closes mid-login.
        /// </summary>
        private IDisposable oauthAuthScope;
        /// <summary>
        /// True when the constructor received a valid address; only then is the OAuth URL rewritten
        /// to hint that address.
        /// </summary>
        private readonly bool predefinedEmail;

        public EmailAddVM(INavigator _navigator, Action<object> _goBack, string _email = null) : base(_navigator, _goBack, _email)
        {
            accounts = eClientManager.Instance().Client.EmailAccounts;
            // The subscription is in place before the user picks a provider, so the first state of
            // any add started from this wizard reaches the handler.
            accounts.AddingStateChange += Emails_AddingStateChange;

            predefinedEmail = eEmailExtension.IsValidAddress(_email);

            OpenEmailProviderPage();
        }

        private void OpenEmailProviderPage()
        {
            Page = new eChooseEmailProviderPageVM(OnEmailProviderChoosed)
            {
                IsWaitingUser = true,
            };
        }

        /// <summary>
        /// The service type is stored before branching because both AccountAddOAuth and
        /// OpenCredentialsPage read it; any other provider value leaves the chooser page shown.
        /// </summary>
        private void OnEmailProviderChoosed(EmailProvider _provider)
        {
            emailServiceType = _provider.ToServiceType();
            switch (_provider)
            {
                case EmailProvider.OUTLOOK:
                case EmailProvider.OFFICE:
                    AccountAddOAuth();
                    break;
                case EmailProvider.GMAIL:
                    AccountAddOAuth();
                    break;
                case EmailProvider.EXCHANGE:
                case EmailProvider.IMAP_SMTP:
                case EmailProvider.POP3_SMTP:
                    OpenCredentialsPage();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only SMTP_IMAP and EWS have a credentials page, prefilled with Email; for other types
        /// the current Page stays.
        /// </summary>
        private void OpenCredentialsPage()
        {
            switch (emailServiceType)
            {
                case eEmailServiceType.SMTP_IMAP:
                    Page = new eEmailCredentialsPageVM(Email, RequestSetCredentials)
                    {
                        IsWaitingUser = true,
                    };
                    break;
                case eEmailServiceType.EWS:
                    Page = new eEmailCredentialsEWSPageVM(Email, RequestSetCredentials)
                    {
                        IsWaitingUser = true,
                    };
                    break;
                case eEmailServiceType.MS_GRAPH:
                case eEmailServiceType.GSUITE:
                default:
                    break;
            }
        }

        private void Emails_AddingStateChange(object sender, EAAddStateChangeEventArgs e)
        {
            // The executor is taken from the event sender only when none is held, so one executor
            // stays in use until it is disposed.
            if (addExecutor == null)
            {
                addExecutor = (iEAAddExecutor)sender;
            }

            // Progress states show the busy indicator, WAIT_* states hand control to the user on a
            // suitable page, SUCCESS closes the wizard, and cancellation or unknown states are
            // ignored.
            switch (e.CurrState)
            {
                case eEAAddExecutorState.START:
                case eEAAddExecutorState.SEARCH_CONNECTION_SETTINGS:
                case eEAAddExecutorState.CHECKING_CONNECTION_SETTINGS_IMAP:
                case eEAAddExecutorState.CHECKING_CONNECTION_SETTINGS_SMTP:
                case eEAAddExecutorState.CHECKING_EWS_URL:
                case eEAAddExecutorState.SETUP_VALID_NAME_OR_PASSWORD:
                case eEAAddExecutorState.CHECKING_NAME_PASSWORD:
                case eEAAddExecutorState.STORING:
                case eEAAddExecutorState.WAIT_FOR_CONNECTION_STATE_HANDLERS:
                case eEAAddExecutorState.SETUP_CONNECTION_STATE_HANDLERS:
                case eEAAddExecutorState.SEARCH_RD_SERVICES:
                    OnAddExecutorStateProcessing(e.CurrState);
                    break;
                case eEAAddExecutorState.WAIT_FOR_CONNECTION_SETTINGS_IMAP:
                    OnAddExecutorStateWaitImap(e);
                    break;
                case eEAAddExecutorState.WAIT_FOR_CONNECTION_SETTINGS_SMTP:
                    OnAddExecutorStateWaitSmtp(e);
                    break;
                case eEAAddExecutorState.WAIT_FOR_VALID_NAME_OR_PASSWORD:
                    OnAddExecutorStateWaitCredentials(e);
                    break;
                case eEAAddExecutorState.CONNECTING_OAUTH2_SERVICE:
                    OnAddExecutorStateConenctingOAuth(e.CurrState);
                    break;
                case eEAAddExecutorState.WAIT_USER_AUTH_TOKEN:
                    OnAddExecutorStateWaitUserAuthToken(e);
                    break;
                case eEAAddExecutorState.CHECKING_USER_AUTH_TOKEN:
                    OnAddExecutorStateCheckingUserAuthToken(e.CurrState);
                    break;
                case eEAAddExecutorState.WAIT_FOR_START_LOGIN_AFTER_FAIL:
                    OnAddExecutorStateWaitForStartLoginAFterFail(e);
                    break;
                case eEAAddExecutorState.WAIT_FOR_EWS_URL:
                    OnAddExecutorStateWaitForEwsUrl(e);
                    break;
                case eEAAddExecutorState.SUCCESS:
                    OnAddExecutorStateSuccess();
                    break;
                case eEAAddExecutorState.CANCELLING:
                case eEAAddExecutorState.CANCELLED:
                default:
                    break;
            }
        }

        /// <summary>
        /// The cast requires the current page to be the EWS credentials page. Because the executor
        /// is released here, the next proceed on that page goes to the else branch of
        /// RequestSetCredentials and starts a new add with the entered server address as the EWS
        /// URL.
        /// </summary>
        private void OnAddExecutorStateWaitForEwsUrl(EAAddStateChangeEventArgs e)
        {
            OnExecutorWaitState(e);
            DisposeAddExecutor();

            ((eEmailCredentialsEWSPageVM)Page).ShowAdditionalSettings = true;
            // Set after OnExecutorWaitState so this message replaces the state's generic text.
            Page.Error = Resources.Err_ProvideEWSUrl;
        }

        /// <summary>
        /// Shows why login failed: a duplicate account gets its own message, a user cancel shows
        /// nothing, and any other reason shows the executor's receiver failure text. The reason is
        /// read before DisposeAddExecutor clears the field.
        /// </summary>
        private void OnAddExecutorStateWaitForStartLoginAFterFail(EAAddStateChangeEventArgs e)
        {
            OnExecutorWaitState(e);

            eEmailConnectionFailReason _connectionFailReason = e.Error;
            if(_connectionFailReason == eEmailConnectionFailReason.FAIL_BY_UNIQUE_CHECK)
            {
                Page.Error = $"{Resources.Err_CannotAddEmail} {Resources.EAAddPage_ThisEmailAccountAlreadyAdded}";
            }
            else if (addExecutor.ReceiverLoginFailReason != eEAAddAuthFailReason.AUTH_FAIL_BY_USER_CANCEL)
            {
                Page.Error = $"{Resources.Err_CannotAddEmail} {addExecutor.ReceiverLoginFailReason.GetResource()}";
            }

            DisposeAddExecutor();
        }

        private void OnAddExecutorStateCheckingUserAuthToken(eEAAddExecutorState _state)
        {
            OnAddExecutorStateProcessing(_state);
        }

        /// <summary>
        /// Reads the login URL from the executor and starts the browser login. When a valid address
        /// was given, the URL is first changed to skip account selection and hint that address.
        /// </summary>
        private void OnAddExecutorStateWaitUserAuthToken(EAAddStateChangeEventArgs e)
        {
            OnExecutorWaitState(e);

            string _url = addExecutor.OAuthLoginURL;
            if (predefinedEmail && !string.IsNullOrEmpty(_url))
            {
                int _index = _url.IndexOf("&prompt=select_account");
                if(_index >= 0)
                {
                    // Example: "...&prompt=select_account&x=1" becomes "...&x=1".
                    _url = _url.Substring(0, _index) + _url.Substring(_index + "&prompt=select_account".Length);
                }


                string _hint = "&login_hint=" + Uri.EscapeDataString(Email);
                _index = _url.IndexOf(_hint);
                if (_index < 0)
                {
                    _url += _hint;
                }
            }

            // A missing URL shows a generic error and opens no browser.
            if(string.IsNullOrEmpty(_url))
            {
                Page.Error = Resources.Localization_AnErrorHasOccured;
                return;
            }

            DoBrowserBrowserBasedOAuthAsync(_url);
        }

        /// <summary>
        /// Disables the page, opens a scoped authenticator, and waits on the UI context
        /// (ConfigureAwait(true)), so the Page updates after the await run on that thread. A
        /// non-null result is the redirect URL with token and goes to the executor; null counts as
        /// a failure. Results that arrive after disposal has begun are dropped.
        /// </summary>
        private async void DoBrowserBrowserBasedOAuthAsync(string _url)
        {
            Page.DisableUI();

            var _oauth2Authentificator = App.GetScopedService<IOAuth2Authentificator>();
            oauthAuthScope = _oauth2Authentificator;

            var _authToken = await _oauth2Authentificator.Value.AuthAsync(_url).ConfigureAwait(true);

            if (!IsDisposedOrDisposing)
            {
                if (_authToken != null)
                {
                    SetupRedirectUrl(_authToken);
                }
                else
                {
                    OnBrowserBasedAuthorizerFailed();
                }
            }

            _oauth2Authentificator.Dispose();
        }

        /// <summary>
        /// Releases both the executor and the authenticator, then re-enables the page so the user
        /// can act again.
        /// </summary>
        private void OnBrowserBasedAuthorizerFailed()
        {
            DisposeAddExecutor();
            DisposeBrowserBasedAuthorizer();
            Page.Error = Resources.Localization_AnErrorHasOccured;
            Page.EnableUI();
        }

        private void OnAddExecutorStateConenctingOAuth(eEAAddExecutorState state)
        {
            OnAddExecutorStateProcessing(state);
        }

        private void OnAddExecutorStateWaitCredentials(EAAddStateChangeEventArgs e)
        {
            // With the executor released first, the next proceed on the credentials page takes the
            // AddSimpleEmail route in RequestSetCredentials.
            DisposeAddExecutor();

            // The type test also matches the EWS subclass, so an open EWS page is kept with its
            // typed values.
            if (!(Page is eEmailCredentialsPageVM))
            {
                OpenCredentialsPage();
            }

            if (emailServiceType == eEmailServiceType.SMTP_IMAP)
            {
                ((eEmailCredentialsPageVM)Page).ShowAddInfo = true;
            }

            // Runs last so the state's message lands on the page that is now shown.
            OnExecutorWaitState(e);
        }

        private void OnAddExecutorStateWaitSmtp(EAAddStateChangeEventArgs e)
        {
            // An existing SMTP page is reused, so the user's entries survive repeated waits for
            // settings.
            if (!(Page is eEmailSmtpPageVM))
            {
                Page = new eEmailSmtpPageVM(RequestSetSmtpSettings);
            }

            OnExecutorWaitState(e);
        }

        private void OnAddExecutorStateWaitImap(EAAddStateChangeEventArgs e)
        {
            // An existing IMAP page is reused, so the user's entries survive repeated waits for
            // settings.
            if (!(Page is eEmailImapPageVM))
            {
                Page = new eEmailImapPageVM(RequestSetImapSettings);
            }

            OnExecutorWaitState(e);
        }

        /// <summary>
        /// Shared by every wait state: stops the busy indicator, hands the page to the user, and
        /// shows the state's text. The two states whose callers set their own message, or none, are
        /// skipped.
        /// </summary>
        private void OnExecutorWaitState(EAAddStateChangeEventArgs e)
        {
            navigator.EndProcess();
            Page.IsWaitingUser = true;

            if (e.CurrState != eEAAddExecutorState.WAIT_USER_AUTH_TOKEN
                && e.CurrState != eEAAddExecutorState.WAIT_FOR_START_LOGIN_AFTER_FAIL)
            {
                Page.Error = e.CurrState.GetResource();
            }
        }

        private void AddSimpleEmail(string _email, string _login, string _password, bool _sendWithoutAuthorize, string _ewsUrl)
        {
            // Stored first so that OnAddExecutorStateSuccess keeps this address instead of reading
            // it from the executor.
            Email = _email;

            // An address already in the collection is rejected before anything is started.
            bool isBound = accounts.Find(_email) != null;
            if (isBound)
            {
                Page.Error = Resources.EAAddPage_ThisEmailAccountAlreadyAdded;
                return;
            }

            // This result only says whether the add started; its progress arrives later as state
            // events.
            eEAAddStartResult _result = accounts.AddSimple(emailServiceType, _email, _login, _password, _sendWithoutAuthorize, _ewsUrl);
            if (_result != eEAAddStartResult.SUCCESS)
            {
                Page.Error = Resources.Localization_AnErrorHasOccured;
            }
        }

        /// <summary>
        /// Picks one of three routes by executor state: send credentials to a waiting executor,
        /// send an EWS URL to a waiting executor, or start a new simple add.
        /// </summary>
        private void RequestSetCredentials(eEmailAddPageBaseVM _vm)
        {
            var _page = _vm as eEmailCredentialsPageVM;
            if (_page == null)
            {
                return;
            }

            string _ewsUrl = "";
            // The domain is used only when its option is ticked; for EWS the domain and server are
            // read from the EWS page whatever that option says.
            domainName = _page.ImapUseDomainName ? _page.DomainName : "";
            if (emailServiceType == eEmailServiceType.EWS)
            {
                var _ewsPageVM = (eEmailCredentialsEWSPageVM)Page;
                _ewsUrl = _ewsPageVM.ServerAddress;
                domainName = _ewsPageVM.DomainName;
            }

            if (addExecutor != null && addExecutor.State == eEAAddExecutorState.WAIT_FOR_VALID_NAME_OR_PASSWORD)
            {
                eEAExecutorAddSetupStartResult _result = addExecutor.SetupRequisites(_page.Email, _page.Password, domainName);
                if (!IsSuccess(_result))
                {
                    _vm.Error = Resources.Localization_AnErrorHasOccured;
                    return;
                }
            }
            else if (addExecutor != null && addExecutor.State == eEAAddExecutorState.WAIT_FOR_EWS_URL)
            {
                var _ewsPageVM = (eEmailCredentialsEWSPageVM)_page;
                eEAExecutorAddSetupStartResult _result = addExecutor.SetupEWSUrl(_ewsPageVM.ServerAddress);
                if (!IsSuccess(_result))
                {
                    _vm.Error = Resources.Localization_AnErrorHasOccured;
                    return;
                }
            }
            else
            {
                // Kept for the later SMTP settings step.
                smtpUseAnonymous = _page.SmtpAuthMethod == SmtpAuthMethod.ANONYMOUS;
                AddSimpleEmail(_page.Email, domainName, _page.Password, smtpUseAnonymous, _ewsUrl);
            }
        }

        /// <summary>
        /// Uses the executor captured by the wait event that opened the SMTP page, along with the
        /// anonymous choice made earlier.
        /// </summary>
        private void RequestSetSmtpSettings(eEmailAddPageBaseVM _vm)
        {
            var _page = _vm as eEmailAddProtocolSettingsPageVM;
            if (_page == null)
            {
                return;
            }

            iEmailConnectionSettings _connectionSettings = CreateEmailConnectionSettings(_page.Server, _page.Port, _page.Protection);

            eEAExecutorAddSetupStartResult _result = addExecutor.SetupSMTPSettings(_connectionSettings, smtpUseAnonymous);
            if (!IsSuccess(_result))
            {
                _vm.Error = Resources.Localization_AnErrorHasOccured;
                return;
            }
        }

        /// <summary>
        /// Sends the IMAP server, port and encryption to the executor, along with the domain chosen
        /// in the credentials step.
        /// </summary>
        private void RequestSetImapSettings(eEmailAddPageBaseVM _vm)
        {
            var _page = _vm as eEmailAddProtocolSettingsPageVM;
            if (_page == null)
            {
                return;
            }

            iEmailConnectionSettings _connectionSettings = CreateEmailConnectionSettings(_page.Server, _page.Port, _page.Protection);

            eEAExecutorAddSetupStartResult _result = addExecutor.SetupIMAPSettings(_connectionSettings, domainName);
            if (!IsSuccess(_result))
            {
                _vm.Error = Resources.Localization_AnErrorHasOccured;
                return;
            }
        }

        /// <summary>
        /// Shared by every progress state: the navigator shows the state as busy and the page
        /// blocks input.
        /// </summary>
        private void OnAddExecutorStateProcessing(eEAAddExecutorState state)
        {
            navigator.StartProcess(state);
            Page.DisableUI();
        }

        private void OnAddExecutorStateSuccess()
        {
            // On the OAuth path Email is null unless the constructor received one, so the
            // executor's address is used instead.
            if (Email == null)
            {
                Email = addExecutor.Email;
            }
            // Result is set before going back so the caller sees success.
            Result = true;
            navigator.EndProcess();
            GoBackExecute(this);
        }

        /// <summary>
        /// The permission dialog comes first; declining returns false without starting anything. On
        /// success, progress continues through state events.
        /// </summary>
        private bool AccountAddOAuth()
        {
            if (!eMessageBoxes.ShowEmailAddPermissionRequired())
            {
                return false;
            }

            eEAAddStartResult _result = accounts.AccountAddOAuth2(emailServiceType);
            if (_result != eEAAddStartResult.SUCCESS)
            {
                Page.Error = Resources.Localization_AnErrorHasOccured;
            }
            return _result == eEAAddStartResult.SUCCESS;
        }

        /// <summary>
        /// If the executor rejects the redirect URL, the page is re-enabled and the executor
        /// released so the user can start again.
        /// </summary>
        private void SetupRedirectUrl(string _url)
        {
            eEAExecutorAddSetupStartResult _result = addExecutor.SetupLoginRedirectUrlWithToken(_url);
            if (!IsSuccess(_result))
            {
                Page.Error = Resources.Localization_AnErrorHasOccured;
                Page.EnableUI();
                DisposeAddExecutor();
            }
        }

        private static iEmailConnectionSettings CreateEmailConnectionSettings(string _server, int? _port, eConnectionEncryption _encryption)
        {
            // Casting the nullable port to ushort throws when it has no value; settings pages
            // reach this only after their Proceed check has passed.
            return eClientManager.Instance().ClientManager.CreateEmailConnectionSettings(_server, (ushort)_port, _encryption);
        }

        private static bool IsSuccess(eEAExecutorAddSetupStartResult _setupStartResult)
        {
            return _setupStartResult == eEAExecutorAddSetupStartResult.SUCCESS;
        }

        private eEmailAddPageBaseVM page;
        /// <summary>
        /// The setter is private, so only this wizard swaps pages; the change notification lets the
        /// view show the new page.
        /// </summary>
        public eEmailAddPageBaseVM Page
        {
            get => page;
            private set => SetProperty(ref page, value);
        }

        protected override void CleanUpManagedResources()
        {
            if (accounts != null)
            {
                // Unsubscribing first stops state events from arriving while the executor is being
                // disposed.
                accounts.AddingStateChange -= Emails_AddingStateChange;
                accounts = null;
            }

            DisposeBrowserBasedAuthorizer();
            DisposeAddExecutor();
            base.CleanUpManagedResources();
        }

        private void DisposeAddExecutor()
        {
            if (addExecutor != null)
            {
                // A busy executor is cancelled before it is disposed.
                if (addExecutor.CheckBusy())
                {
                    addExecutor.Cancel();
                }

                addExecutor.Dispose();
                addExecutor = null;
            }
        }

        private void DisposeBrowserBasedAuthorizer()
        {
            oauthAuthScope = oauthAuthScope.DisposeSafe();
        }
    }
}
