// Stand-in for the native core (which can't be had): the secure-delivery (RD) accounts of an email
// account. The service is a sign-in server that can't be had either; this plays it plainly: its
// users, their passwords, approved devices and approve codes are kept in the client's store, and
// an approve code is "sent" by writing it to the client's log. No network, no crypto.
using System;
using System.Collections.Generic;
using System.Linq;
using xClientInterfaces;

namespace xClientWithEmail
{
    public sealed partial class CoreEmailAccount
    {
        private CoreRDAccounts rdAccounts;

        public CoreRDAccounts RDAccounts => rdAccounts ?? (rdAccounts = new CoreRDAccounts(client, this));
    }

    public sealed partial class CoreRDAccounts
    {
        private readonly CoreClient client;
        private List<CoreRDAccount> items;

        internal CoreRDAccounts(CoreClient client, CoreEmailAccount account)
        {
            this.client = client;
            Account = account;
            RemoveListeners = new Listeners<string>(client);
        }

        public CoreEmailAccount Account { get; }
        public CoreClient Client => client;
        public Listeners<string> RemoveListeners { get; }

        /// <summary>Where the stand-in writes its own lines (the app's logger, handed in by the wrapper).</summary>
        public iLogger Logger { get; set; }

        public List<CoreRDAccount> Items => items ?? (items = client.Data.RDAccounts
            .Where(d => CoreClient.Same(d.Email, Account.Data.Email)).Select(d => new CoreRDAccount(this, d.Service)).ToList());

        internal RDAccountData FindData(string service) => client.Data.RDAccounts
            .FirstOrDefault(d => CoreClient.Same(d.Email, Account.Data.Email) && CoreClient.Same(d.Service, service));

        public CoreRDAccount Find(string service) => Items.FirstOrDefault(a => CoreClient.Same(a.Service, service));

        public CoreRDAddExecutor GetAddExecutor(string service) => new CoreRDAddExecutor(this, service);

        /// <summary>Keeps a new account at the service; this client is a new device for it.</summary>
        internal void Store(string service)
        {
            client.Data.RDAccounts.Add(new RDAccountData { Email = Account.Data.Email, Service = service, DeviceId = Guid.NewGuid().ToString("N") });
            client.Save();
            Items.Add(new CoreRDAccount(this, service));
            Account.RDAccountsRefreshListeners.Raise(EventArgs.Empty);
        }

        public eRDAccountRemoveStartResult Remove(string service)
        {
            if (string.IsNullOrEmpty(service)) return eRDAccountRemoveStartResult.FAIL_PARAMETERS;
            CoreRDAccount account = Find(service);
            if (account == null) return eRDAccountRemoveStartResult.FAIL_ACCOUNT_SEARCH;
            account.SetState(eRDState.DELETING);
            Items.Remove(account);
            client.Data.RDAccounts.Remove(FindData(service));
            client.Save();
            RemoveListeners.Raise(account.Service);
            Account.RDAccountsRefreshListeners.Raise(EventArgs.Empty);
            return eRDAccountRemoveStartResult.SUCCESS;
        }
    }

    /// <summary>An email account's account at one secure-delivery service.</summary>
    public sealed partial class CoreRDAccount
    {
        public CoreRDAccount(CoreRDAccounts owner, string service)
        {
            Owner = owner;
            Service = service;
            DeviceId = owner.FindData(service)?.DeviceId;
            Listeners = new Listeners<EventArgs>(owner.Client);
            LogoutListeners = new Listeners<EventArgs>(owner.Client);
            LockListeners = new Listeners<EventArgs>(owner.Client);
        }

        public CoreRDAccounts Owner { get; }
        public string Service { get; }
        public string Email => Owner.Account.Data.Email;
        public eRDState State { get; internal set; } = eRDState.LOGGED_OUT;
        public bool IsAuthorized => State == eRDState.AUTHORIZED;

        /// <summary>This client's id at the service, made when the account was added here.</summary>
        public string DeviceId { get; }

        /// <summary>State changes (RDStateChangeEventArgs) and, as EventArgs.Empty, changes of the account's info.</summary>
        public Listeners<EventArgs> Listeners { get; }
        public Listeners<EventArgs> LogoutListeners { get; }
        public Listeners<EventArgs> LockListeners { get; }

        public ServiceUserData User => Owner.Client.FindServiceUser(Email, Service);
        public eRegistrationStatus RegistrationStatus => User == null ? eRegistrationStatus.OFF : eRegistrationStatus.ON;
        public eUserType UserType => User == null ? eUserType.UNKNOWN : eUserType.INTERNAL;

        /// <summary>The countries whose phone numbers the stand-in service takes for external recipients:
        /// {calling code, country code}.</summary>
        public static readonly string[][] SupportedCountries =
        {
            new[] { "1", "US" }, new[] { "44", "GB" }, new[] { "49", "DE" }, new[] { "33", "FR" },
            new[] { "39", "IT" }, new[] { "34", "ES" }, new[] { "31", "NL" }, new[] { "380", "UA" },
        };

        /// <summary>The stand-in service has no read-only or dropped-out mode.</summary>
        public eRDServiceMode ServiceMode => eRDServiceMode.WEBSERVICE;

        /// <summary>A signed-in user's domain at the service: the one of the email.</summary>
        public IEnumerable<sUserServiceDomain> UserDomains => IsAuthorized
            ? new[] { new sUserServiceDomain { Domain = Email.Substring(Email.IndexOf('@') + 1), Description = Service, IsPrefered = true } }
            : new sUserServiceDomain[0];

        public bool IsLocked { get; private set; }

        internal void SetState(eRDState state)
        {
            eRDState prev = State;
            State = state;
            if (state != eRDState.AUTHORIZED) IsLocked = false;
            Listeners.Raise(new RDStateChangeEventArgs(state, prev));
        }

        internal void RaiseInfoChanged() => Listeners.Raise(EventArgs.Empty);

        public CoreRDAuthorization GetAuthorizingExecutor() => new CoreRDAuthorization(this);

        public CoreRDChangePassword GetChangingExecutor() => new CoreRDChangePassword(this);

        public eRDAccountLogoutStartResult Logout()
        {
            if (State == eRDState.LOGGED_OUT) return eRDAccountLogoutStartResult.FAIL_ALREADY_LOGGED_OUT;
            if (State != eRDState.AUTHORIZED) return eRDAccountLogoutStartResult.FAIL_STATE_TO_LOGOUT;
            SetState(eRDState.LOGGING_OUT);
            Owner.Client.Post(() =>
            {
                SetState(eRDState.LOGGED_OUT);
                LogoutListeners.Raise(EventArgs.Empty);
            });
            return eRDAccountLogoutStartResult.SUCCESS;
        }

        /// <summary>Puts the extra lock on a signed-in account (the client was idle too long).</summary>
        internal void Lock()
        {
            if (!IsAuthorized || IsLocked) return;
            IsLocked = true;
            LockListeners.Raise(EventArgs.Empty);
        }

        public eUnlockByPasswordResult UnlockByPassword(string password)
        {
            if (string.IsNullOrEmpty(password)) return eUnlockByPasswordResult.FAIL_PARAMETERS;
            if (!IsLocked) return eUnlockByPasswordResult.FAIL_ALREADY_UNLOCKED;
            if (password != User?.Password) return eUnlockByPasswordResult.FAIL_INVALID_PASSWORD;
            Unlock();
            return eUnlockByPasswordResult.SUCCESS;
        }

        /// <summary>The app has checked the user's fingerprint.</summary>
        public void UnlockByBIOProtection()
        {
            if (IsLocked) Unlock();
        }

        private void Unlock()
        {
            IsLocked = false;
            Owner.Client.UpdateUIActive();
            LockListeners.Raise(EventArgs.Empty);
        }
    }

    /// <summary>Adds an account at a service: the service is looked up, then the account is stored.</summary>
    public sealed class CoreRDAddExecutor
    {
        private readonly CoreRDAccounts owner;
        private readonly string service;

        internal CoreRDAddExecutor(CoreRDAccounts owner, string service)
        {
            this.owner = owner;
            this.service = service;
            Listeners = new Listeners<CoreStateChange<eRDAAddExecutorState, eRDAAddExecutorResult>>(owner.Client);
        }

        public Listeners<CoreStateChange<eRDAAddExecutorState, eRDAAddExecutorResult>> Listeners { get; }
        public eRDAAddExecutorState State { get; private set; } = eRDAAddExecutorState.START;
        public eRDAAddExecutorResult Result { get; private set; } = eRDAAddExecutorResult.NONE;

        public eRDAccountAddStartResult Start()
        {
            if (string.IsNullOrWhiteSpace(service)) return eRDAccountAddStartResult.FAIL_PARAMETERS;
            if (owner.Find(service) != null) return eRDAccountAddStartResult.FAIL_UNIQUE_CHECK;
            owner.Client.Post(() =>
            {
                SetState(eRDAAddExecutorState.SEARCH_SERVICE);
                SetState(eRDAAddExecutorState.SEARCHING_SERVICE);
                // A service is found when its name is a host name.
                if (Uri.CheckHostName(service) != UriHostNameType.Dns || !service.Contains("."))
                {
                    Result = eRDAAddExecutorResult.FAIL_BY_SERVICE_SERVICE_NOT_FOUND;
                    SetState(eRDAAddExecutorState.FAIL);
                    return;
                }
                SetState(eRDAAddExecutorState.STORE);
                SetState(eRDAAddExecutorState.STORING);
                owner.Store(service);
                Result = eRDAAddExecutorResult.SUCCESS;
                SetState(eRDAAddExecutorState.SUCCESS);
            });
            return eRDAccountAddStartResult.SUCCESS;
        }

        private void SetState(eRDAAddExecutorState state)
        {
            eRDAAddExecutorState prev = State;
            State = state;
            Listeners.Raise(new CoreStateChange<eRDAAddExecutorState, eRDAAddExecutorResult>(state, prev, Result, null));
        }
    }

    public sealed partial class CoreClient
    {
        /// <summary>True when the secure-delivery service knows a user with this email: an internal user.</summary>
        public bool IsServiceUser(string email)
            => Data.ServiceUsers.Any(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));

        public ServiceUserData FindServiceUser(string email, string service)
            => Data.ServiceUsers.FirstOrDefault(u => Same(u.Email, email) && Same(u.Service, service));

        internal static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The drop-authorization timeout: when the UI has been idle that long, the signed-in RD
        /// accounts are locked until they are unlocked.
        /// </summary>
        partial void OnUpdate()
        {
            TimeSpan timeout = DropTimeout(Data.DropAuthorizationTimeout);
            if (timeout == TimeSpan.Zero || DateTime.UtcNow - LastUIActive < timeout) return;
            foreach (CoreEmailAccount account in EmailAccounts.Items)
            {
                foreach (CoreRDAccount rd in account.RDAccounts.Items) rd.Lock();
            }
        }

        private static TimeSpan DropTimeout(eDropAuthorizationTimeout timeout)
        {
            switch (timeout)
            {
                case eDropAuthorizationTimeout.ON_15_MIN: return TimeSpan.FromMinutes(15);
                case eDropAuthorizationTimeout.ON_30_MIN: return TimeSpan.FromMinutes(30);
                case eDropAuthorizationTimeout.ON_1_HOUR: return TimeSpan.FromHours(1);
                case eDropAuthorizationTimeout.ON_6_HOURS: return TimeSpan.FromHours(6);
                case eDropAuthorizationTimeout.ON_1_DAY: return TimeSpan.FromDays(1);
                default: return TimeSpan.Zero;
            }
        }
    }

    /// <summary>A user that the secure-delivery service knows.</summary>
    public class ServiceUserData
    {
        public string Email;
        public string Service;
        public string Password;
        public string ApproveCode;
        public List<string> Devices = new List<string>();
    }

    /// <summary>An email account's account at a service, on this client.</summary>
    public class RDAccountData
    {
        public string Email;
        public string Service;
        public string DeviceId;
    }

    public partial class StoreData
    {
        public List<ServiceUserData> ServiceUsers = new List<ServiceUserData>();
        public List<RDAccountData> RDAccounts = new List<RDAccountData>();

        /// <summary>The app versions (such as "2.1") that the service names as recommended and required; none when empty.</summary>
        public string AppVersionRecommended;
        public string AppVersionRequired;
    }
}
