/*
 * The halves of eEAAddExecutor and eEmailAccount over the core. The add executor passes the core's
 * steps on as StateChange; the account runs its receiver and sender connections and the change of
 * its settings, and passes their notices on through its RaiseEvent overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using xClientInterfaces;
using xClientWithEmail;

namespace xClientWithEmailAPI {

internal partial class eEAAddExecutor
{
    private eEAAddExecutorState state = eEAAddExecutorState.START;

    public unsafe eEAAddExecutor(CoreAddExecutor core)
    {
        mspAddExecutor = new ExecutorAddHandle();
        Native.Assign(mspAddExecutor.getref(), core);
        mspAddHandler = new AddHandlerHandle(core.Listeners.Add(OnStateChange));
    }

    private unsafe CoreAddExecutor Core => Native.Get<CoreAddExecutor>(mspAddExecutor.op_MemberSelection());

    /// <summary>The state of the last notice passed on, so each notice's args hold its own pair.</summary>
    public virtual eEAAddExecutorState State => state;

    public virtual string OAuthLoginURL => Core.OAuthLoginURL;

    public virtual eEAAddAuthFailReason ReceiverLoginFailReason => Core.ReceiverLoginFailReason;

    private void OnStateChange(CoreStateChange<eEAAddExecutorState, eEmailConnectionFailReason> change)
    {
        state = change.Curr;
        RaiseEvent(new EAAddStateChangeEventArgs(this, change.Prev, change.Error, change.Email));
    }

    public virtual bool CheckBusy() => Core.IsBusy;

    public virtual void Cancel()
    {
        Logger.Info("> Cancel()");
        Core.Cancel();
    }

    public virtual eEAExecutorAddSetupStartResult SetupRequisites(string email, string password, string login)
    {
        Logger.Info("> SetupRequisites(email:'{0}', login:'{1}')", email, login);
        return Core.SetupRequisites(email, password, login);
    }

    public virtual eEAExecutorAddSetupStartResult SetupIMAPSettings(iEmailConnectionSettings imap, string login)
    {
        Logger.Info("> SetupIMAPSettings({0}, login:'{1}')", imap, login);
        return Core.SetupIMAPSettings(eEmailConnectionSettings.ToData(imap), login);
    }

    public virtual eEAExecutorAddSetupStartResult SetupSMTPSettings(iEmailConnectionSettings smtp, bool sendWithoutAuthorize)
    {
        Logger.Info("> SetupSMTPSettings({0}, sendWithoutAuthorize:{1})", smtp, sendWithoutAuthorize);
        return Core.SetupSMTPSettings(eEmailConnectionSettings.ToData(smtp), sendWithoutAuthorize);
    }

    public virtual eEAExecutorAddSetupStartResult SetupEWSUrl(string url)
    {
        Logger.Info("> SetupEWSUrl('{0}')", url);
        return Core.SetupEWSUrl(url);
    }

    public virtual eEAExecutorAddSetupStartResult SetupLoginRedirectUrlWithToken(string url)
    {
        Logger.Info("> SetupLoginRedirectUrlWithToken()");
        return Core.SetupLoginRedirectUrlWithToken(url);
    }

    private void DisposeManaged()
    {
        isDisposed = true;
        mspAddHandler.reset();
    }
}

internal partial class eEmailAccount
{
    private readonly eEmailAccounts accounts;

    public eEmailAccount(CoreEmailAccount core, eEmailAccounts accounts)
    {
        this.accounts = accounts;
        mspAccount = new NativeAccount(core);
        mspRDRefreshHandler = new NativeRDRefreshHandler(core.RDAccountsRefreshListeners.Add(e => RaiseEvent(new RDAccountsRefreshedEventArgs())));
        mspAddressChacheChangeHandler = new NativeAddressCacheHandler(core.AddressCacheListeners.Add(e => RaiseEvent(new AddressCacheChangeEventArgs())));
        mspImapHandler = new NativeMailHandler(core.ConnectionListeners.Add(e => OnConnectionStateChange(e, eConnectionType.RECEIVER)));
        mspSmtpHandler = new NativeMailHandler(core.ConnectionListeners.Add(e => OnConnectionStateChange(e, eConnectionType.SENDER)));
        rdAccounts = new eRDAccounts(core.RDAccounts, this);
    }

    internal CoreEmailAccount Core => mspAccount.Target<CoreEmailAccount>();

    internal eClient Client => accounts.Client;

    private void OnConnectionStateChange(EAConnectionStateChangeEventArgs e, eConnectionType type)
    {
        if (e.ConnectionType == type)
        {
            RaiseEvent(new ConnectionStateEventArgs(e));
        }
    }

    public virtual string Email => Core.Data.Email;

    public virtual string Password => Core.Data.Password;

    public virtual eEAStatus Status => isDisposed ? eEAStatus.DELETED : eEAStatus.CONFIGURED;

    public virtual eEmailConnectionState ReceiverState => Core.State(eConnectionType.RECEIVER);

    public virtual eEmailConnectionState SenderState => Core.State(eConnectionType.SENDER);

    public virtual eEmailConnectionFailReason ReceiverFailLoginReason => Core.FailReason(eConnectionType.RECEIVER);

    public virtual eEmailConnectionFailReason SenderFailLoginReason => Core.FailReason(eConnectionType.SENDER);

    public virtual string ReceiverLoginURL => Core.LoginURL;

    public virtual string SenderLoginURL => Core.LoginURL;

    public virtual iEmailConnectionSettings IMAPSettings => eEmailConnectionSettings.FromData(Core.Data.Receiver);

    public virtual iEmailConnectionSettings SMTPSettings => eEmailConnectionSettings.FromData(Core.Data.Sender);

    public virtual IEnumerable<string> EmailAddressesCache => Core.AddressCache.ToList();

    private static string FormatAddressCache(IEnumerable<string> cache) => string.Join(", ", cache);

    public virtual eEALoginStartResult ReceiverLogin()
    {
        Logger.Info("> ReceiverLogin()");
        return Core.Login(eConnectionType.RECEIVER);
    }

    public virtual eEALoginStartResult SenderLogin()
    {
        Logger.Info("> SenderLogin()");
        return Core.Login(eConnectionType.SENDER);
    }

    public virtual void ReceiverLogout()
    {
        Logger.Info("> ReceiverLogout()");
        Core.Logout(eConnectionType.RECEIVER);
    }

    public virtual void SenderLogout()
    {
        Logger.Info("> SenderLogout()");
        Core.Logout(eConnectionType.SENDER);
    }

    public virtual eEALoginStartResult ReceiverLoginProcessRedirectURLWithToken(string url)
        => Core.ProcessRedirectURLWithToken(eConnectionType.RECEIVER, url);

    public virtual eEALoginStartResult SenderLoginProcessRedirectURLWithToken(string url)
        => Core.ProcessRedirectURLWithToken(eConnectionType.SENDER, url);

    /// <summary>
    /// Starts the change of the account's settings; its states come as ChangeSettingsStateChange,
    /// and SetupSettingsComplete follows its success.
    /// </summary>
    public virtual eEASettingsSetupStartResult SetupSettings(string password, iEmailConnectionSettings imap, iEmailConnectionSettings smtp)
    {
        Logger.Info("> SetupSettings(imap:{0}, smtp:{1})", imap, smtp);
        if (changeSettingsExecutor != null && !changeSettingsExecutor.IsDisposed &&
            changeSettingsExecutor.State != eEAChangeSettingsExecutorState.SUCCESS &&
            changeSettingsExecutor.State != eEAChangeSettingsExecutorState.FAIL)
        {
            return eEASettingsSetupStartResult.FAIL_IN_PROGRESS;
        }
        eEASettingsSetupStartResult result = Core.SetupSettings(password, eEmailConnectionSettings.ToData(imap),
            eEmailConnectionSettings.ToData(smtp), out CoreChangeSettingsExecutor executor);
        if (executor != null)
        {
            changeSettingsExecutor?.Dispose();
            changeSettingsExecutor = new eEAChangeSettingsExecutorSimpleAuth(executor);
            changeSettingsExecutor.StateChange += OnChangeSettingsStateChange;
            changeSettingsExecutor.StateChange += (sender, e) =>
            {
                if (e.CurrState == eEAChangeSettingsExecutorState.SUCCESS)
                {
                    RaiseSetupSettingsComplete(EventArgs.Empty);
                }
            };
        }
        return result;
    }

    private void DisposeManaged()
    {
        if (isDisposed)
        {
            return;
        }
        isDisposed = true;
        changeSettingsExecutor?.Dispose();
        rdAccounts?.Dispose();
    }
}

}
