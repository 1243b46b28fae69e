/*
 * PLACEHOLDER members, filled by the RD work; each is replaced by its
 * real half.
 */
using System;
using System.Collections.Generic;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
    internal partial class eRDAuthorizationExecutor
    {
        public virtual Version VersionRequired => throw new NotImplementedException();
        private void Destroy() => throw new NotImplementedException();
        public virtual void Cancel() => throw new NotImplementedException();
        public virtual eRDExecutorStartResult CheckPassword(String password) => throw new NotImplementedException();
        public virtual eRDAuthorizationExecutorFail CurrentFail => throw new NotImplementedException();
        public virtual TimeSpan NextTryAfter => throw new NotImplementedException();
        public virtual String PhoneNumberHint => throw new NotImplementedException();
        public virtual eRDExecutorStartResult RequestApproveCodeResend() => throw new NotImplementedException();
        public virtual eRDExecutorStartResult RestoreStart() => throw new NotImplementedException();
        public virtual eRDExecutorStartResult SetupApproveCode(String code) => throw new NotImplementedException();
        public virtual eRDExecutorStartResult SetupPassword(String password) => throw new NotImplementedException();
        public virtual eRDAccountAuthorizeStartResult Start() => throw new NotImplementedException();
        public virtual eRDAuthorizationState State => throw new NotImplementedException();
        public virtual Version VersionRecommended => throw new NotImplementedException();
    }

    internal partial class eRDChangingPassword
    {
        private eRDAuthorizationExecutorFail GetCurrentFail() => throw new NotImplementedException();
        private void Destroy() => throw new NotImplementedException();
        public virtual void Cancel() => throw new NotImplementedException();
        public virtual Boolean CheckBusy() => throw new NotImplementedException();
        public virtual eRDExecutorStartResult CheckPassword(String password) => throw new NotImplementedException();
        public virtual TimeSpan NextTryAfter => throw new NotImplementedException();
        public virtual eRDExecutorStartResult SetupPassword(String password) => throw new NotImplementedException();
        public virtual eRDAccountChangePasswordStartResult Start() => throw new NotImplementedException();
        public virtual eRDChangingPasswordState State => throw new NotImplementedException();
    }

    internal partial class eRDAddExecutor
    {
        public eRDAddExecutor(string service, eRDAccounts rdAccounts) => throw new NotImplementedException();
        private void Destroy() => throw new NotImplementedException();
        public virtual bool IsComplete => throw new NotImplementedException();
        public virtual bool IsSuccess => throw new NotImplementedException();
        public virtual eRDAAddExecutorResult Result => throw new NotImplementedException();
        public virtual string ServiceId => throw new NotImplementedException();
        public virtual eRDAccountAddStartResult Start() => throw new NotImplementedException();
        public virtual eRDAAddExecutorState State => throw new NotImplementedException();
    }

    internal partial class eExtraLock
    {
        public eExtraLock(eRDAccount account) => throw new NotImplementedException();
        private void Destroy() => throw new NotImplementedException();
        public virtual Boolean IsLocked => throw new NotImplementedException();
        public virtual void UnlockByBIOProtection() => throw new NotImplementedException();
        public virtual eUnlockByPasswordResult UnlockByPassword(String password) => throw new NotImplementedException();
    }

    internal partial class eRDAccount
    {
        private void heq() => throw new NotImplementedException();
        public virtual String Email => throw new NotImplementedException();
        public virtual iRDAuthorizationExecutor GetAuthorizingExecutor() => throw new NotImplementedException();
        public virtual iRDChangingExecutor GetChangingExecutor() => throw new NotImplementedException();
        public virtual eRDAccountLogoutStartResult Logout() => throw new NotImplementedException();
        public virtual eRegistrationStatus RegistrationStatus => throw new NotImplementedException();
        public virtual String Service => throw new NotImplementedException();
        public virtual eRDServiceMode ServiceMode => throw new NotImplementedException();
        public virtual eRDState State => throw new NotImplementedException();
        public virtual IEnumerable<iCountryPhoneCode> SupportedCountries => throw new NotImplementedException();
        public virtual IEnumerable<sUserServiceDomain> UserDomains => throw new NotImplementedException();
        public virtual eUserType UserType => throw new NotImplementedException();
    }

    internal partial class eRDAccounts
    {
        public eRDAccounts(xClientWithEmail.CoreRDAccounts core, eEmailAccount account) { mspRemoveHandler = new RemoveHandlerHandle(null); }
        internal void UpdateItems() => throw new NotImplementedException();
        private void Destroy() { }
        public virtual iRDAccount Find(String service) => throw new NotImplementedException();
        public virtual eRDAccountRemoveStartResult Remove(String service) => throw new NotImplementedException();
    }

    internal partial class eRDClientInfo
    {
        public virtual iClientId ClientId => throw new NotImplementedException();
    }
}
