/*
 * PLACEHOLDER members, filled by the RD-account, sending and loading work; each is replaced by its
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

    internal partial class eAttachment
    {
        public virtual iCryptocontent Cryptocontent => throw new NotImplementedException();
        public virtual IEnumerable<iDeliveryInfo> DeliveryInfos => throw new NotImplementedException();
        public virtual string DisplayName => throw new NotImplementedException();
        public virtual float DownloadRate => throw new NotImplementedException();
        public virtual eResourceDownloadStartResult FailReason => throw new NotImplementedException();
        public virtual int Id => throw new NotImplementedException();
        public virtual eClientCryptomailLoadSetReadStartResult SetRead() => throw new NotImplementedException();
        public virtual ulong Size => throw new NotImplementedException();
        public virtual eAttachmentState State => throw new NotImplementedException();
        public virtual eAttachmentType Type => throw new NotImplementedException();
    }

    internal partial class eCryptocontent
    {
        public virtual byte[] Buffer => throw new NotImplementedException();
        public virtual string DstPath => throw new NotImplementedException();
        public virtual iStorage MemoryStorage => throw new NotImplementedException();
        public virtual eCryptocontentStorageType StorageType => throw new NotImplementedException();
    }

    internal partial class eCryptomailAddress
    {
        public virtual eUserCheckResult CheckResult => throw new NotImplementedException();
        public virtual string Email => throw new NotImplementedException();
        public virtual eUserPhoneNumberSetResult SetPhoneNumberResult => throw new NotImplementedException();
        public virtual eCryptomailAddressState State => throw new NotImplementedException();
        public virtual eCryptomailAddressUserType UserType => throw new NotImplementedException();
    }

    internal partial class eEmptyCryptocontent
    {
        public virtual string DstPath => throw new NotImplementedException();
        public virtual iStorage MemoryStorage => throw new NotImplementedException();
    }

    internal partial class eExtraLock
    {
        public eExtraLock(eRDAccount account) => throw new NotImplementedException();
        private void Destroy() => throw new NotImplementedException();
        public virtual Boolean IsLocked => throw new NotImplementedException();
        public virtual void UnlockByBIOProtection() => throw new NotImplementedException();
        public virtual eUnlockByPasswordResult UnlockByPassword(String password) => throw new NotImplementedException();
    }

    internal partial class eLoadExecutor
    {
        public unsafe eLoadExecutor(xClientWithEmail.iCryptomail* cryptomail, iStealthLink link) => throw new NotImplementedException();
        private void Dispose_unmanaged() => throw new NotImplementedException();
        public virtual eClientCryptomailLoadDeliveryInfosStartResult AttachmentDeliveryInfosGet(iAttachment attachment) => throw new NotImplementedException();
        public virtual IEnumerable<iAttachment> Attachments => throw new NotImplementedException();
        public virtual void Cancel() => throw new NotImplementedException();
        public virtual IEnumerable<iDeliveryInfo> DeliveryInfos => throw new NotImplementedException();
        public virtual eClientCryptomailLoadDeliveryInfosStartResult DeliveryInfosGet() => throw new NotImplementedException();
        public virtual float DownloadRate => throw new NotImplementedException();
        public virtual iEmailHeader EmailHeader => throw new NotImplementedException();
        public virtual IEnumerable<iAttachment> Embedded => throw new NotImplementedException();
        public virtual eCLoadExecutorFailReason FailReason => throw new NotImplementedException();
        public virtual eResourceDownloadStartResult FailReasonService => throw new NotImplementedException();
        public virtual string HTMLBody => throw new NotImplementedException();
        public virtual bool IsRecalled => throw new NotImplementedException();
        public virtual eClientCryptomailLoadStartResult Load() => throw new NotImplementedException();
        public virtual eCryptoAttachmentLoadStartResult LoadAttachment(iAttachment attachment, string dstFile) => throw new NotImplementedException();
        public virtual eClientCryptomailResourceRecallStartResult Recall(DateTime dateTime) => throw new NotImplementedException();
        public virtual DateTime RecallDelayedDate => throw new NotImplementedException();
        public virtual ulong RecallDelayedDateTime => throw new NotImplementedException();
        public virtual eResourceStateRecall RecallState => throw new NotImplementedException();
        public virtual DateTime RecalledDate => throw new NotImplementedException();
        public virtual uint Restrictions => throw new NotImplementedException();
        public virtual eClientCryptomailLoadSetReadStartResult SetRead() => throw new NotImplementedException();
        public virtual eCLoadExecutorState State => throw new NotImplementedException();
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

    internal partial class eStealthLink
    {
        public eStealthLink(string linkText) => throw new NotImplementedException();
        private void Dispose_unmanaged() => throw new NotImplementedException();
    }

    internal partial class eClient
    {
        public virtual eClientCheckEmailsAccessByLinkResult CheckEmailsAccessByLink(iStealthLink link) => throw new NotImplementedException();
    }

    internal partial class eSendExecutor
    {
        public unsafe eSendExecutor(xClientWithEmail.iCryptomail* cryptomail) => throw new NotImplementedException();
        internal eClientCryptomailSendStartResult Init() => throw new NotImplementedException();
        private void Unwire() => throw new NotImplementedException();
        public virtual eCryptomailExecutorSenderAddressAddResult AddressAdd(eCryptomailAddressType __unnamed000, string email) => throw new NotImplementedException();
        public virtual eCryptomailExecutorSenderAddressDelResult AddressDelete(eCryptomailAddressType __unnamed000, string email) => throw new NotImplementedException();
        public virtual eCryptomailExecutorSenderAddressPhoneSetResult AddressPhoneSetup(string email, string phoneNumber) => throw new NotImplementedException();
        public virtual IEnumerable<iCryptomailAddress> AddressesBCC => throw new NotImplementedException();
        public virtual IEnumerable<iCryptomailAddress> AddressesCC => throw new NotImplementedException();
        public virtual IEnumerable<iCryptomailAddress> AddressesTo => throw new NotImplementedException();
        public virtual IEnumerable<iCryptomailAddress> AddressesUnique => throw new NotImplementedException();
        public virtual eCryptomailExecutorSenderAttachmentAddResult AttachmentAdd(string name, string filePathName, ulong size, out iAttachmentUpload __unnamed003) => throw new NotImplementedException();
        public virtual eCryptomailExecutorSenderAttachmentAddResult AttachmentAdd(string name, byte[] buffer, uint bufferSize, out iAttachmentUpload __unnamed003) => throw new NotImplementedException();
        public virtual IEnumerable<iAttachmentUpload> Attachments => throw new NotImplementedException();
        public virtual void Cancel() => throw new NotImplementedException();
        public virtual bool CheckBusy() => throw new NotImplementedException();
        public virtual IEnumerable<iAttachmentUpload> Embedded => throw new NotImplementedException();
        public virtual eCSendExecutorFailReason FailReason => throw new NotImplementedException();
        public virtual eResourceUploadStartResult FailReasonService => throw new NotImplementedException();
        public virtual ulong RecallDelayedDateTime => throw new NotImplementedException();
        public virtual void RefreshSendRate() => throw new NotImplementedException();
        public virtual uint Restrictions => throw new NotImplementedException();
        public virtual eCryptomailSendStartResult Send() => throw new NotImplementedException();
        public virtual eCryptomailExecutorSenderSetupResult SetupContent(string content) => throw new NotImplementedException();
        public virtual eCryptomailExecutorSenderSetupResult SetupRecallDelayed(DateTime dateTime) => throw new NotImplementedException();
        public virtual eCryptomailExecutorSenderSetupResult SetupRestrictions(uint A_0) => throw new NotImplementedException();
        public virtual eCryptomailExecutorSenderSetupResult SetupSubject(string subject) => throw new NotImplementedException();
        public virtual eCSendExecutorState State => throw new NotImplementedException();
        public virtual string Subject => throw new NotImplementedException();
    }

}
