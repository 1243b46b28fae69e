/*
 * PLACEHOLDER members, filled by the Send work; each is replaced by its
 * real half.
 */
using System;
using System.Collections.Generic;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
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

    internal partial class eCryptomailAddress
    {
        public virtual eUserCheckResult CheckResult => throw new NotImplementedException();
        public virtual string Email => throw new NotImplementedException();
        public virtual eUserPhoneNumberSetResult SetPhoneNumberResult => throw new NotImplementedException();
        public virtual eCryptomailAddressState State => throw new NotImplementedException();
        public virtual eCryptomailAddressUserType UserType => throw new NotImplementedException();
    }
}
