// Stand-in for the native core (which can't be had): signing an RD account in at its service and
// changing its password, played plainly against the service users kept in the client's store.
// A new user sets a password; a known user on a device it has signed in from gives it; a known user
// on a new device, or one restoring the password, first gives an approve code, which the stand-in
// writes to the client's log.
using System;
using xClientInterfaces;

namespace xClientWithEmail
{
    public sealed class CoreRDAuthorization
    {
        private static readonly Random Codes = new Random();
        private readonly CoreRDAccount account;
        private bool restoring;

        internal CoreRDAuthorization(CoreRDAccount account)
        {
            this.account = account;
            Listeners = new Listeners<CoreStateChange<eRDAuthorizationState, eRDAuthorizationExecutorFail>>(Client);
        }

        private CoreClient Client => account.Owner.Client;

        public Listeners<CoreStateChange<eRDAuthorizationState, eRDAuthorizationExecutorFail>> Listeners { get; }
        public eRDAuthorizationState State { get; private set; } = eRDAuthorizationState.START;
        public eRDAuthorizationExecutorFail Fail { get; private set; } = eRDAuthorizationExecutorFail.SUCCESS;

        /// <summary>Where the approve code went: the stand-in sends it to the client's log.</summary>
        public string PhoneNumberHint => State == eRDAuthorizationState.WAIT_APPROVE_CODE ? "log" : string.Empty;

        /// <summary>
        /// The stand-in service names the app versions that its store holds (none by default) and makes
        /// no one wait before trying again.
        /// </summary>
        public Version VersionRecommended => StoredVersion(Client.Data.AppVersionRecommended);
        public Version VersionRequired => StoredVersion(Client.Data.AppVersionRequired);
        public TimeSpan NextTryAfter => TimeSpan.Zero;

        private static Version StoredVersion(string text) => Version.TryParse(text, out Version version) ? version : null;

        public bool IsBusy => State > eRDAuthorizationState.START && State < eRDAuthorizationState.ENTERED;

        public eRDAccountAuthorizeStartResult Start()
        {
            if (account.IsAuthorized) return eRDAccountAuthorizeStartResult.FAIL_ALREADY_AUTHORIZED;
            if (State != eRDAuthorizationState.START || account.State != eRDState.LOGGED_OUT) return eRDAccountAuthorizeStartResult.FAIL_NOT_READY;
            account.SetState(eRDState.AUTHORIZING);
            SetState(eRDAuthorizationState.INITIALIZING);
            Client.Post(() =>
            {
                ServiceUserData user = account.User;
                if (user != null && user.Devices.Contains(account.DeviceId))
                {
                    SetState(eRDAuthorizationState.LOGIN_STARTING);
                    SetState(eRDAuthorizationState.WAIT_AUTH_CHECK);
                    return;
                }
                SetState(eRDAuthorizationState.REGISTRATION_STARTING);
                if (user == null) SetState(eRDAuthorizationState.WAIT_AUTH_SET);
                else SendApproveCode(user);
            });
            return eRDAccountAuthorizeStartResult.SUCCESS;
        }

        private void SendApproveCode(ServiceUserData user)
        {
            lock (Codes) user.ApproveCode = Codes.Next(100000, 1000000).ToString();
            Client.Save();
            account.Owner.Logger?.Info("Approve code for " + user.Email + " at " + user.Service + ": " + user.ApproveCode);
            SetState(eRDAuthorizationState.WAIT_APPROVE_CODE);
        }

        public eRDExecutorStartResult SetupApproveCode(string code)
        {
            if (State != eRDAuthorizationState.WAIT_APPROVE_CODE) return eRDExecutorStartResult.FAIL_REQUEST_ORDER;
            if (string.IsNullOrEmpty(code)) return eRDExecutorStartResult.FAIL_PARAMETERS;
            SetState(eRDAuthorizationState.START_APPROVE_CODE);
            Client.Post(() =>
            {
                ServiceUserData user = account.User;
                if (code != user.ApproveCode)
                {
                    End(eRDAuthorizationExecutorFail.APRC_CHECK);
                    return;
                }
                user.ApproveCode = null;
                Client.Save();
                SetState(restoring ? eRDAuthorizationState.WAIT_AUTH_SET : eRDAuthorizationState.WAIT_AUTH_CHECK);
            });
            return eRDExecutorStartResult.SUCCESS;
        }

        public eRDExecutorStartResult RequestApproveCodeResend()
        {
            if (State != eRDAuthorizationState.WAIT_APPROVE_CODE) return eRDExecutorStartResult.FAIL_REQUEST_ORDER;
            SetState(eRDAuthorizationState.START_APPROVE_CODE_RESEND_REQ);
            Client.Post(() => SendApproveCode(account.User));
            return eRDExecutorStartResult.SUCCESS;
        }

        /// <summary>A new user's password, or a restoring user's new one.</summary>
        public eRDExecutorStartResult SetupPassword(string password)
        {
            if (State != eRDAuthorizationState.WAIT_AUTH_SET) return eRDExecutorStartResult.FAIL_REQUEST_ORDER;
            if (string.IsNullOrEmpty(password)) return eRDExecutorStartResult.FAIL_PARAMETERS;
            SetState(eRDAuthorizationState.START_AUTH_SET);
            Client.Post(() =>
            {
                ServiceUserData user = account.User;
                if (user == null)
                {
                    user = new ServiceUserData { Email = account.Email, Service = account.Service };
                    Client.Data.ServiceUsers.Add(user);
                }
                user.Password = password;
                Enter(user);
            });
            return eRDExecutorStartResult.SUCCESS;
        }

        public eRDExecutorStartResult CheckPassword(string password)
        {
            if (State != eRDAuthorizationState.WAIT_AUTH_CHECK) return eRDExecutorStartResult.FAIL_REQUEST_ORDER;
            if (string.IsNullOrEmpty(password)) return eRDExecutorStartResult.FAIL_PARAMETERS;
            SetState(eRDAuthorizationState.START_AUTH_CHECK);
            Client.Post(() =>
            {
                ServiceUserData user = account.User;
                if (password == user.Password) Enter(user);
                else End(eRDAuthorizationExecutorFail.CHKP_CHECK);
            });
            return eRDExecutorStartResult.SUCCESS;
        }

        /// <summary>A user who forgot the password: an approve code, then a new password.</summary>
        public eRDExecutorStartResult RestoreStart()
        {
            if (State != eRDAuthorizationState.WAIT_AUTH_CHECK) return eRDExecutorStartResult.FAIL_REQUEST_ORDER;
            restoring = true;
            SetState(eRDAuthorizationState.START_AUTH_RESTORE);
            Client.Post(() => SendApproveCode(account.User));
            return eRDExecutorStartResult.SUCCESS;
        }

        public void Cancel()
        {
            if (!IsBusy) return;
            SetState(eRDAuthorizationState.CANCEL_START);
            Client.Post(() =>
            {
                SetState(eRDAuthorizationState.CANCELLED);
                account.SetState(eRDState.LOGGED_OUT);
            });
        }

        private void Enter(ServiceUserData user)
        {
            if (!user.Devices.Contains(account.DeviceId)) user.Devices.Add(account.DeviceId);
            Client.Save();
            SetState(eRDAuthorizationState.ENTERED);
            account.SetState(eRDState.AUTHORIZED);
            account.RaiseInfoChanged();
        }

        private void End(eRDAuthorizationExecutorFail fail)
        {
            Fail = fail;
            SetState(eRDAuthorizationState.ENTER_FAIL);
            account.SetState(eRDState.LOGGED_OUT);
        }

        private void SetState(eRDAuthorizationState state)
        {
            eRDAuthorizationState prev = State;
            State = state;
            Listeners.Raise(new CoreStateChange<eRDAuthorizationState, eRDAuthorizationExecutorFail>(state, prev, Fail, null));
        }
    }

    /// <summary>Changes a signed-in user's password: the current one is checked, then the new one is set.</summary>
    public sealed class CoreRDChangePassword
    {
        private readonly CoreRDAccount account;

        internal CoreRDChangePassword(CoreRDAccount account)
        {
            this.account = account;
            Listeners = new Listeners<CoreStateChange<eRDChangingPasswordState, eRDAuthorizationExecutorFail>>(Client);
        }

        private CoreClient Client => account.Owner.Client;

        public Listeners<CoreStateChange<eRDChangingPasswordState, eRDAuthorizationExecutorFail>> Listeners { get; }
        public eRDChangingPasswordState State { get; private set; } = eRDChangingPasswordState.START;
        public eRDAuthorizationExecutorFail Fail { get; private set; } = eRDAuthorizationExecutorFail.SUCCESS;

        public bool IsBusy => State > eRDChangingPasswordState.START && State < eRDChangingPasswordState.SUCCESS_SET;
        public TimeSpan NextTryAfter => TimeSpan.Zero;

        public eRDAccountChangePasswordStartResult Start()
        {
            if (!account.IsAuthorized) return eRDAccountChangePasswordStartResult.FAIL_NOT_AUTHORIZED;
            if (State != eRDChangingPasswordState.START) return eRDAccountChangePasswordStartResult.FAIL_ALREADY_PASSWORD_CHANGING;
            SetState(eRDChangingPasswordState.WAIT_CURRENT_PASSWORD);
            return eRDAccountChangePasswordStartResult.SUCCESS;
        }

        /// <summary>A wrong current password is asked for again.</summary>
        public eRDExecutorStartResult CheckPassword(string password)
        {
            if (State != eRDChangingPasswordState.WAIT_CURRENT_PASSWORD) return eRDExecutorStartResult.FAIL_REQUEST_ORDER;
            if (string.IsNullOrEmpty(password)) return eRDExecutorStartResult.FAIL_PARAMETERS;
            SetState(eRDChangingPasswordState.CHECKING_CURRENT_PASSWORD);
            Client.Post(() =>
            {
                bool right = password == account.User.Password;
                Fail = right ? eRDAuthorizationExecutorFail.SUCCESS : eRDAuthorizationExecutorFail.CNGP_CHECK;
                SetState(right ? eRDChangingPasswordState.WAIT_NEW_PASSWORD : eRDChangingPasswordState.WAIT_CURRENT_PASSWORD);
            });
            return eRDExecutorStartResult.SUCCESS;
        }

        public eRDExecutorStartResult SetupPassword(string password)
        {
            if (State != eRDChangingPasswordState.WAIT_NEW_PASSWORD) return eRDExecutorStartResult.FAIL_REQUEST_ORDER;
            if (string.IsNullOrEmpty(password)) return eRDExecutorStartResult.FAIL_PARAMETERS;
            SetState(eRDChangingPasswordState.SET_NEW_PASSWORD);
            Client.Post(() =>
            {
                account.User.Password = password;
                Client.Save();
                SetState(eRDChangingPasswordState.SUCCESS_SET);
            });
            return eRDExecutorStartResult.SUCCESS;
        }

        public void Cancel()
        {
            if (!IsBusy) return;
            SetState(eRDChangingPasswordState.CANCELLING);
            Client.Post(() => SetState(eRDChangingPasswordState.CANCELLED));
        }

        private void SetState(eRDChangingPasswordState state)
        {
            eRDChangingPasswordState prev = State;
            State = state;
            Listeners.Raise(new CoreStateChange<eRDChangingPasswordState, eRDAuthorizationExecutorFail>(state, prev, Fail, null));
        }
    }
}
