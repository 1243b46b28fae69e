// Stand-in for the native core (which can't be had): one email account, its receiver and sender
// connections and the change of its settings. Logging in connects when the settings are well formed
// and a password (or an OAuth2 token) is there; no mail server is contacted.
using System;
using System.Collections.Generic;
using xClientInterfaces;

namespace xClientWithEmail
{
    public sealed partial class CoreEmailAccount
    {
        private readonly CoreClient client;
        private readonly eEmailConnectionState[] states = new eEmailConnectionState[2];
        private readonly eEmailConnectionFailReason[] fails = new eEmailConnectionFailReason[2];

        public CoreEmailAccount(CoreClient client, EmailAccountData data)
        {
            this.client = client;
            Data = data;
            ConnectionListeners = new Listeners<EAConnectionStateChangeEventArgs>(client);
            AddressCacheListeners = new Listeners<EventArgs>(client);
            RDAccountsRefreshListeners = new Listeners<EventArgs>(client);
        }

        public EmailAccountData Data { get; }
        public Listeners<EAConnectionStateChangeEventArgs> ConnectionListeners { get; }
        public Listeners<EventArgs> AddressCacheListeners { get; }
        public Listeners<EventArgs> RDAccountsRefreshListeners { get; }
        public List<string> AddressCache { get; } = new List<string>();

        public eEmailConnectionState State(eConnectionType type) => states[(int)type];
        public eEmailConnectionFailReason FailReason(eConnectionType type) => fails[(int)type];
        public bool IsOAuth => Data.ServiceType == eEmailServiceType.GSUITE || Data.ServiceType == eEmailServiceType.MS_GRAPH;
        public string LoginURL => IsOAuth ? "https://oauth2.invalid/authorize?login_hint=" + Uri.EscapeDataString(Data.Email) : string.Empty;
        public ConnectionData Settings(eConnectionType type) => type == eConnectionType.RECEIVER ? Data.Receiver : Data.Sender;

        private void SetState(eConnectionType type, eEmailConnectionState state, eEmailConnectionFailReason fail)
        {
            eEmailConnectionState prev = states[(int)type];
            states[(int)type] = state;
            fails[(int)type] = fail;
            ConnectionListeners.Raise(new EAConnectionStateChangeEventArgs(state, prev, fail, type));
        }

        public eEALoginStartResult Login(eConnectionType type)
        {
            eEmailConnectionState state = states[(int)type];
            if (state == eEmailConnectionState.CONNECTED || state == eEmailConnectionState.CONNECTING)
                return eEALoginStartResult.FAIL_ACCOUNT_ALREADY_LOGGED_IN;
            bool ews = Data.ServiceType == eEmailServiceType.EWS;
            if (!IsOAuth && !ews && (Settings(type) == null || !Settings(type).IsValid))
                return eEALoginStartResult.FAIL_CONNECTION_SETTINGS;
            client.Post(() =>
            {
                SetState(type, eEmailConnectionState.CONNECTING, eEmailConnectionFailReason.FAIL_UNKNOWN);
                if (IsOAuth && string.IsNullOrEmpty(Data.OAuthToken))
                    SetState(type, eEmailConnectionState.WAIT_FOR_REDIRECT_URL_WITH_TOKEN, eEmailConnectionFailReason.FAIL_UNKNOWN);
                else if (IsOAuth || !string.IsNullOrEmpty(Data.Password) || (type == eConnectionType.SENDER && Data.SendWithoutAuthorize))
                    SetState(type, eEmailConnectionState.CONNECTED, eEmailConnectionFailReason.FAIL_UNKNOWN);
                else
                    SetState(type, eEmailConnectionState.CONNECT_FAIL, eEmailConnectionFailReason.FAIL_PASSWORD_OR_LOGIN);
            });
            return eEALoginStartResult.SUCCESS;
        }

        public eEALoginStartResult ProcessRedirectURLWithToken(eConnectionType type, string url)
        {
            if (states[(int)type] != eEmailConnectionState.WAIT_FOR_REDIRECT_URL_WITH_TOKEN)
                return eEALoginStartResult.FAIL_ACCOUNT_NOT_ACTIVE;
            client.Post(() =>
            {
                SetState(type, eEmailConnectionState.CHECKING_REDIRECT_URL_WITH_TOKEN, eEmailConnectionFailReason.FAIL_UNKNOWN);
                if (!string.IsNullOrEmpty(url) && url.Contains("code="))
                {
                    Data.OAuthToken = url.Substring(url.IndexOf("code=", StringComparison.Ordinal) + 5).Split('&')[0];
                    client.Save();
                    SetState(type, eEmailConnectionState.CONNECTED, eEmailConnectionFailReason.FAIL_UNKNOWN);
                }
                else
                {
                    SetState(type, eEmailConnectionState.CONNECT_FAIL, eEmailConnectionFailReason.FAIL_BY_INVALID_SCOPE);
                }
            });
            return eEALoginStartResult.SUCCESS;
        }

        public void Logout(eConnectionType type)
        {
            if (states[(int)type] == eEmailConnectionState.OFF || states[(int)type] == eEmailConnectionState.DISCONNECTED) return;
            SetState(type, eEmailConnectionState.DISCONNECTED, eEmailConnectionFailReason.FAIL_UNKNOWN);
        }

        /// <summary>Remembers the addresses this account wrote to.</summary>
        public void AddToAddressCache(IEnumerable<string> addresses)
        {
            foreach (string address in addresses)
            {
                if (!AddressCache.Contains(address)) AddressCache.Add(address);
            }
            AddressCacheListeners.Raise(EventArgs.Empty);
        }

        public eEASettingsSetupStartResult SetupSettings(string password, ConnectionData receiver, ConnectionData sender,
            out CoreChangeSettingsExecutor executor)
        {
            executor = null;
            // An Exchange (EWS) account has no IMAP/SMTP settings: it is given none and keeps its EWS URL.
            if (Data.ServiceType != eEmailServiceType.EWS && (receiver == null || sender == null)) return eEASettingsSetupStartResult.FAIL_PARAMETERS;
            executor = new CoreChangeSettingsExecutor(client, this, password, receiver, sender);
            return eEASettingsSetupStartResult.SUCCESS;
        }
    }

    /// <summary>Checks new settings for an account and stores them.</summary>
    public sealed class CoreChangeSettingsExecutor
    {
        private readonly CoreClient client;

        internal CoreChangeSettingsExecutor(CoreClient client, CoreEmailAccount account, string password,
            ConnectionData receiver, ConnectionData sender)
        {
            this.client = client;
            Listeners = new Listeners<CoreStateChange<eEAChangeSettingsExecutorState, eEAChangeSettingsExecutorFailReason>>(client);
            client.Post(() =>
            {
                if (account.Data.ServiceType == eEmailServiceType.EWS)
                {
                    SetState(eEAChangeSettingsExecutorState.CHECKING_EWS_URL_START);
                    SetState(eEAChangeSettingsExecutorState.CHECKING_EWS_URL_PROCESS);
                }
                else
                {
                    SetState(eEAChangeSettingsExecutorState.CHECKING_CONNECTION_SETTINGS_IMAP_START);
                    SetState(eEAChangeSettingsExecutorState.CHECKING_CONNECTION_SETTINGS_IMAP_PROCESS);
                    if (!receiver.IsValid) { Fail(eEAChangeSettingsExecutorFailReason.FAIL_IMAP_SETTINGS_INVALID); return; }
                    SetState(eEAChangeSettingsExecutorState.CHECKING_CONNECTION_SETTINGS_SMTP_START);
                    SetState(eEAChangeSettingsExecutorState.CHECKING_CONNECTION_SETTINGS_SMTP_PROCESS);
                    if (!sender.IsValid) { Fail(eEAChangeSettingsExecutorFailReason.FAIL_SMTP_SETTINGS_INVALID); return; }
                }
                if (string.IsNullOrEmpty(password)) { Fail(eEAChangeSettingsExecutorFailReason.FAIL_PASSWORD_INVALID); return; }
                SetState(eEAChangeSettingsExecutorState.SETUP_SETTINGS_START);
                SetState(eEAChangeSettingsExecutorState.SETUP_SETTINGS_PROCESS);
                account.Data.Password = password;
                account.Data.Receiver = receiver;
                account.Data.Sender = sender;
                client.Save();
                SetState(eEAChangeSettingsExecutorState.SUCCESS);
            });
        }

        public Listeners<CoreStateChange<eEAChangeSettingsExecutorState, eEAChangeSettingsExecutorFailReason>> Listeners { get; }
        public eEAChangeSettingsExecutorState State { get; private set; } = eEAChangeSettingsExecutorState.START;
        public eEAChangeSettingsExecutorFailReason FailReason { get; private set; }

        private void SetState(eEAChangeSettingsExecutorState state)
        {
            eEAChangeSettingsExecutorState prev = State;
            State = state;
            Listeners.Raise(new CoreStateChange<eEAChangeSettingsExecutorState, eEAChangeSettingsExecutorFailReason>(state, prev, FailReason, null));
        }

        private void Fail(eEAChangeSettingsExecutorFailReason reason)
        {
            FailReason = reason;
            SetState(eEAChangeSettingsExecutorState.FAIL);
        }
    }
}
