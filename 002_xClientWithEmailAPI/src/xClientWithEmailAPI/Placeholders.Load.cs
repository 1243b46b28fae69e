/*
 * PLACEHOLDER members, filled by the Load work; each is replaced by its
 * real half.
 */
using System;
using System.Collections.Generic;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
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

    internal partial class eEmptyCryptocontent
    {
        public virtual string DstPath => throw new NotImplementedException();
        public virtual iStorage MemoryStorage => throw new NotImplementedException();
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

    internal partial class eStealthLink
    {
        public eStealthLink(string linkText) => throw new NotImplementedException();
        private void Dispose_unmanaged() => throw new NotImplementedException();
    }

    internal partial class eClient
    {
        public virtual eClientCheckEmailsAccessByLinkResult CheckEmailsAccessByLink(iStealthLink link) => throw new NotImplementedException();
    }
}
