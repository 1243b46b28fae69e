// Stand-in for the native core (which can't be had): email accounts. Adding runs the add executor's
// state machine, logging in runs the connection states; no mail server is contacted, so a check
// passes when the settings and credentials are well formed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using xClientInterfaces;

namespace xClientWithEmail
{
    /// <summary>A state change as the core reports it, before the wrapper turns it into event args.</summary>
    public sealed class CoreStateChange<TState, TError>
    {
        public CoreStateChange(TState curr, TState prev, TError error, string email)
        {
            Curr = curr; Prev = prev; Error = error; Email = email;
        }
        public TState Curr { get; }
        public TState Prev { get; }
        public TError Error { get; }
        public string Email { get; }
    }

    public class ConnectionData
    {
        public string Server;
        public ushort Port;
        public eConnectionEncryption Encryption;

        public bool IsValid => !string.IsNullOrEmpty(Server) && Port != 0;
    }

    public class EmailAccountData
    {
        public string Email;
        public string Login;
        public string Password;
        public eEmailServiceType ServiceType;
        public bool SendWithoutAuthorize;
        public string EwsUrl;
        public string OAuthToken;
        public ConnectionData Receiver;
        public ConnectionData Sender;
    }

    public sealed class CoreEmailAccounts
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        private readonly CoreClient client;
        private readonly List<CoreEmailAccount> items;

        public CoreEmailAccounts(CoreClient client)
        {
            this.client = client;
            items = client.Data.EmailAccounts.Select(d => new CoreEmailAccount(client, d)).ToList();
            RemoveListeners = new Listeners<EARemoveCompleteEventArgs>(client);
        }

        public IEnumerable<CoreEmailAccount> Items => items;
        public Listeners<EARemoveCompleteEventArgs> RemoveListeners { get; }

        public static bool IsValidEmail(string email) => email != null && EmailPattern.IsMatch(email);

        public CoreEmailAccount Find(string email)
            => items.FirstOrDefault(a => string.Equals(a.Data.Email, email, StringComparison.OrdinalIgnoreCase));

        public eEAAddStartResult AddSimple(eEmailServiceType type, string email, string login, string password,
            bool sendWithoutAuthorize, string ewsUrl, out CoreAddExecutor executor)
        {
            executor = null;
            if (!IsValidEmail(email)) return eEAAddStartResult.FAIL_PARAMETERS;
            if (Find(email) != null) return eEAAddStartResult.FAIL_UNIQUE_CHECK;
            var data = new EmailAccountData
            {
                Email = email, Login = string.IsNullOrEmpty(login) ? email : login, Password = password,
                ServiceType = type, SendWithoutAuthorize = sendWithoutAuthorize, EwsUrl = ewsUrl
            };
            executor = new CoreAddExecutor(client, this, data, false);
            return eEAAddStartResult.SUCCESS;
        }

        public eEAAddStartResult AddOAuth2(eEmailServiceType type, out CoreAddExecutor executor)
        {
            executor = new CoreAddExecutor(client, this, new EmailAccountData { ServiceType = type }, true);
            return eEAAddStartResult.SUCCESS;
        }

        /// <summary>Stores a new account; false when its email is there already.</summary>
        internal bool Store(EmailAccountData data)
        {
            if (Find(data.Email) != null) return false;
            client.Data.EmailAccounts.Add(data);
            items.Add(new CoreEmailAccount(client, data));
            client.Save();
            return true;
        }

        public eEARemoveStartResult Remove(string email)
        {
            if (!IsValidEmail(email)) return eEARemoveStartResult.FAIL_PARAMETERS;
            CoreEmailAccount account = Find(email);
            if (account == null) return eEARemoveStartResult.FAIL_ACCOUNT_SEARCH;
            account.Logout(eConnectionType.RECEIVER);
            account.Logout(eConnectionType.SENDER);
            items.Remove(account);
            client.Data.EmailAccounts.Remove(account.Data);
            client.Save();
            RemoveListeners.Raise(new EARemoveCompleteEventArgs(account.Data.Email));
            return eEARemoveStartResult.SUCCESS;
        }
    }

    public sealed class CoreAddExecutor
    {
        private readonly CoreClient client;
        private readonly CoreEmailAccounts accounts;
        private readonly EmailAccountData data;

        internal CoreAddExecutor(CoreClient client, CoreEmailAccounts accounts, EmailAccountData data, bool oauth)
        {
            this.client = client;
            this.accounts = accounts;
            this.data = data;
            Listeners = new Listeners<CoreStateChange<eEAAddExecutorState, eEmailConnectionFailReason>>(client);
            client.Post(() =>
            {
                if (oauth)
                {
                    SetState(eEAAddExecutorState.CONNECTING_OAUTH2_SERVICE);
                    OAuthLoginURL = client.SignIn.Address + "?service=" + data.ServiceType
                        + "&redirect_uri=" + Uri.EscapeDataString(CoreSignIn.LoopbackAddress("oauth2"));
                    SetState(eEAAddExecutorState.WAIT_USER_AUTH_TOKEN);
                }
                else
                {
                    SetState(eEAAddExecutorState.SEARCH_CONNECTION_SETTINGS);
                    if (data.ServiceType == eEmailServiceType.EWS)
                    {
                        if (string.IsNullOrEmpty(data.EwsUrl)) SetState(eEAAddExecutorState.WAIT_FOR_EWS_URL);
                        else CheckEwsUrl();
                    }
                    else
                    {
                        SetState(eEAAddExecutorState.WAIT_FOR_CONNECTION_SETTINGS_IMAP);
                    }
                }
            });
        }

        public Listeners<CoreStateChange<eEAAddExecutorState, eEmailConnectionFailReason>> Listeners { get; }
        public eEAAddExecutorState State { get; private set; } = eEAAddExecutorState.START;
        public eEAAddAuthFailReason ReceiverLoginFailReason { get; private set; }
        public eEmailConnectionFailReason Error { get; private set; }
        public string Email => data.Email;
        public string OAuthLoginURL { get; private set; }
        public bool IsBusy => State != eEAAddExecutorState.SUCCESS && State != eEAAddExecutorState.CANCELLED;

        private void SetState(eEAAddExecutorState state)
        {
            eEAAddExecutorState prev = State;
            State = state;
            Listeners.Raise(new CoreStateChange<eEAAddExecutorState, eEmailConnectionFailReason>(state, prev, Error, data.Email));
        }

        private eEAExecutorAddSetupStartResult Step(eEAAddExecutorState expected, bool valid, Action next)
        {
            if (State == eEAAddExecutorState.CANCELLING || State == eEAAddExecutorState.CANCELLED)
                return eEAExecutorAddSetupStartResult.FAIL_REQ_CANCELLED_EXECUTOR;
            if (State != expected) return eEAExecutorAddSetupStartResult.FAIL_REQUEST_ORDER;
            if (!valid) return eEAExecutorAddSetupStartResult.FAIL_PARAMETERS;
            client.Post(next);
            return eEAExecutorAddSetupStartResult.SUCCESS;
        }

        public eEAExecutorAddSetupStartResult SetupIMAPSettings(ConnectionData settings, string login)
            => Step(eEAAddExecutorState.WAIT_FOR_CONNECTION_SETTINGS_IMAP, settings != null && settings.IsValid, () =>
            {
                data.Receiver = settings;
                if (!string.IsNullOrEmpty(login)) data.Login = login;
                SetState(eEAAddExecutorState.CHECKING_CONNECTION_SETTINGS_IMAP);
                SetState(eEAAddExecutorState.WAIT_FOR_CONNECTION_SETTINGS_SMTP);
            });

        public eEAExecutorAddSetupStartResult SetupSMTPSettings(ConnectionData settings, bool sendWithoutAuthorize)
            => Step(eEAAddExecutorState.WAIT_FOR_CONNECTION_SETTINGS_SMTP, settings != null && settings.IsValid, () =>
            {
                data.Sender = settings;
                data.SendWithoutAuthorize = sendWithoutAuthorize;
                SetState(eEAAddExecutorState.CHECKING_CONNECTION_SETTINGS_SMTP);
                CheckNamePassword();
            });

        public eEAExecutorAddSetupStartResult SetupRequisites(string email, string password, string login)
            => Step(eEAAddExecutorState.WAIT_FOR_VALID_NAME_OR_PASSWORD, email == data.Email || email == null, () =>
            {
                data.Password = password;
                if (!string.IsNullOrEmpty(login)) data.Login = login;
                CheckNamePassword();
            });

        public eEAExecutorAddSetupStartResult SetupEWSUrl(string url)
            => Step(eEAAddExecutorState.WAIT_FOR_EWS_URL, !string.IsNullOrEmpty(url), () =>
            {
                data.EwsUrl = url;
                CheckEwsUrl();
            });

        public eEAExecutorAddSetupStartResult SetupLoginRedirectUrlWithToken(string url)
            => Step(eEAAddExecutorState.WAIT_USER_AUTH_TOKEN, !string.IsNullOrEmpty(url), () =>
            {
                SetState(eEAAddExecutorState.CHECKING_USER_AUTH_TOKEN);
                string code = QueryValue(url, "code"), email = QueryValue(url, "email");
                if (string.IsNullOrEmpty(code) || !CoreEmailAccounts.IsValidEmail(email))
                {
                    Fail(eEAAddAuthFailReason.AUTH_FAIL_BY_INVALID_CREDENTIALS, eEAAddExecutorState.WAIT_FOR_START_LOGIN_AFTER_FAIL);
                    return;
                }
                data.Email = email;
                data.Login = email;
                data.OAuthToken = code;
                Store();
            });

        private static string QueryValue(string url, string name)
        {
            int query = url.IndexOf('?');
            if (query < 0) return null;
            foreach (string pair in url.Substring(query + 1).Split('&'))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                if (kv.Length == 2 && kv[0] == name) return Uri.UnescapeDataString(kv[1]);
            }
            return null;
        }

        private void CheckEwsUrl()
        {
            SetState(eEAAddExecutorState.CHECKING_EWS_URL);
            // The server is an absolute http(s) URL or a bare host.
            if (Uri.TryCreate(data.EwsUrl, UriKind.Absolute, out Uri uri) && (uri.Scheme == "https" || uri.Scheme == "http")
                || Uri.CheckHostName(data.EwsUrl) != UriHostNameType.Unknown)
            {
                CheckNamePassword();
            }
            else
            {
                Fail(eEAAddAuthFailReason.AUTH_FAIL_BY_INVALID_CONFIG, eEAAddExecutorState.WAIT_FOR_EWS_URL);
            }
        }

        private void CheckNamePassword()
        {
            SetState(eEAAddExecutorState.CHECKING_NAME_PASSWORD);
            if (string.IsNullOrEmpty(data.Password))
            {
                Error = eEmailConnectionFailReason.FAIL_PASSWORD_OR_LOGIN;
                Fail(eEAAddAuthFailReason.AUTH_FAIL_BY_INVALID_CREDENTIALS, eEAAddExecutorState.WAIT_FOR_VALID_NAME_OR_PASSWORD);
                return;
            }
            Store();
        }

        private void Store()
        {
            SetState(eEAAddExecutorState.STORING);
            if (!accounts.Store(data))
            {
                Error = eEmailConnectionFailReason.FAIL_BY_UNIQUE_CHECK;
                Fail(eEAAddAuthFailReason.AUTH_FAIL_BY_EMAIL_MISMATCH, eEAAddExecutorState.WAIT_FOR_START_LOGIN_AFTER_FAIL);
                return;
            }
            Error = eEmailConnectionFailReason.FAIL_UNKNOWN;
            SetState(eEAAddExecutorState.SUCCESS);
        }

        private void Fail(eEAAddAuthFailReason reason, eEAAddExecutorState waitState)
        {
            ReceiverLoginFailReason = reason;
            SetState(waitState);
        }

        public void Cancel()
        {
            if (!IsBusy) return;
            SetState(eEAAddExecutorState.CANCELLING);
            client.Post(() => SetState(eEAAddExecutorState.CANCELLED));
        }
    }
}
