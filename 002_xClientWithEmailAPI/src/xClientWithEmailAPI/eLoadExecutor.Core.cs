/*
 * The half of eLoadExecutor that runs over the core loader: it makes the loader for a link, registers
 * this executor's RaiseEvent overloads as the core's listeners, and hands the loading, the attachment
 * downloads, the delivery infos and the recall on to the core with the RD account set by SetAccount.
 */
namespace xClientWithEmailAPI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using xClientInterfaces;
    using xClientWithEmail;

    internal partial class eLoadExecutor
    {
        /// <summary>The wrappers of the core's attachments, made on first use and released with this executor.</summary>
        private readonly Dictionary<CoreLoadAttachment, eAttachment> attachmentWrappers = new Dictionary<CoreLoadAttachment, eAttachment>();

        public unsafe eLoadExecutor(xClientWithEmail.iCryptomail* cryptomail, iStealthLink link)
        {
            this.cryptomail = cryptomail;
            this.link = link;
            CoreLoadExecutor core = Native.Get<CoreCryptomail>(cryptomail).NewLoader(link?.Value);
            this.mspExecutor = new MspExecutor3(core);
            Subscription[] load =
            {
                core.StateListeners.Add(RaiseEvent),
                core.AttachmentListeners.Add(a => RaiseEvent(new CLoadAttachmentUpdateEventArgs(Wrap(a)))),
                core.RateListeners.Add(RaiseEvent),
                core.RecalledListeners.Add(date => RaiseEvent(new CCryptoOnRecallEventArgs(this.link, date))),
                core.DeliveryListeners.Add(OnDeliveryInfoChanged),
            };
            this.mspHandler = new MspHandler3(new Subscription(() => Array.ForEach(load, s => s.Dispose())));
            // The core's set-read answer carries nothing for the wrapper.
            this.mspHandlerSetRead = new MspSetReadHandler(null);
            this.mspHandlerRecall = new MspRecallHandler(core.RecallListeners.Add(r => RaiseEvent(new CCryptoRecallEventArgs(this.link, r.Date, r.Result))));
            this.mspHandlerDeliveryInfos = new MspDeliveryInfosHandler(core.InfosListeners.Add(r =>
            {
                if (r.Attachment == null) RaiseEvent(new CCryptoDeliveryInfosGetEventArgs(this.link, r.Result));
            }));
            this.mspHandlerAttachDeliveryInfo_ = new MspAttachDeliveryInfoHandler(core.InfosListeners.Add(r =>
            {
                if (r.Attachment != null) RaiseEvent(new CCryptoAttachmentDeliveryInfosGetEventArgs(r.Attachment.Data.Id, this.link, r.Result));
            }));
        }

        private CoreLoadExecutor Core => mspExecutor.Target<CoreLoadExecutor>();

        private CoreRDAccount CoreAccount => rdAccount?.Core;

        private eAttachment Wrap(CoreLoadAttachment core)
        {
            if (!attachmentWrappers.TryGetValue(core, out eAttachment attachment))
            {
                attachment = new eAttachment(core);
                attachmentWrappers.Add(core, attachment);
            }
            return attachment;
        }

        private List<iAttachment> Wrap(List<CoreLoadAttachment> items)
            => (items ?? new List<CoreLoadAttachment>()).Select(a => (iAttachment)Wrap(a)).ToList();

        private static CoreLoadAttachment CoreOf(iAttachment attachment) => (attachment as eAttachment)?.Core;

        private void OnDeliveryInfoChanged(DeliveryData delivery)
        {
            if (delivery.AttachmentId == -1)
            {
                RaiseEvent(new CCryptoOnDeliveryInfosChangedEventArgs(this.link, new eDeliveryInfo(delivery)));
                return;
            }
            iAttachment attachment = Attachments.Concat(Embedded).FirstOrDefault(a => a.Id == delivery.AttachmentId);
            RaiseEvent(new CCryptoOnAttacmentDeliveryInfosChangedEventArgs(delivery.AttachmentId, this.link, attachment, new eDeliveryInfo(delivery)));
        }

        private void Dispose_unmanaged()
        {
            releasedAttachments = Attachments.ToList();
            releasedEmbedded = Embedded.ToList();
            releasedHeader = EmailHeader;
            foreach (eAttachment attachment in attachmentWrappers.Values)
            {
                attachment.Dispose();
                attachment.ReleaseCore();
            }
            attachmentWrappers.Clear();
        }

        // A loader that eCryptomail dropped (after a logout or a recall) has released its core: it
        // reads as cancelled, lists the attachments and header it had, and its requests fail as stopped.
        private List<iAttachment> releasedAttachments = new List<iAttachment>(), releasedEmbedded = new List<iAttachment>();
        private iEmailHeader releasedHeader;

        internal bool IsOwner => Core?.IsOwner == true;

        public virtual eCLoadExecutorState State => Core?.State ?? eCLoadExecutorState.CANCELLED;

        public virtual eCLoadExecutorFailReason FailReason => Core?.FailReason ?? eCLoadExecutorFailReason.UNKNOWN;

        public virtual eResourceDownloadStartResult FailReasonService => Core?.FailReasonService ?? eResourceDownloadStartResult.UNKNOWN;

        public virtual float DownloadRate => Core?.DownloadRate ?? 0;

        public virtual IEnumerable<iAttachment> Attachments => Core == null ? releasedAttachments : Wrap(Core.Attachments);

        public virtual IEnumerable<iAttachment> Embedded => Core == null ? releasedEmbedded : Wrap(Core.Embedded);

        public virtual iEmailHeader EmailHeader => Core == null ? releasedHeader : Core.Resource == null ? null : new eEmailHeader(Core.Resource, Core.IsOwner);

        public virtual string HTMLBody => State == eCLoadExecutorState.EXTRACTED ? Core.Resource.Html : string.Empty;

        public virtual uint Restrictions => Core?.Resource?.Restrictions ?? 0;

        public virtual IEnumerable<iDeliveryInfo> DeliveryInfos => eDeliveryInfo.Of(Core?.DeliveryInfos);

        public virtual bool IsRecalled => RecallState == eResourceStateRecall.RECALLED;

        public virtual eResourceStateRecall RecallState => Core?.RecallState ?? eResourceStateRecall.NONE;

        public virtual DateTime RecalledDate => Core?.RecalledDate ?? default(DateTime);

        public virtual DateTime RecallDelayedDate => Core?.Resource?.RecallDelayed ?? default(DateTime);

        /// <summary>The delayed-recall time in seconds since 1970-01-01 UTC; 0 when none is set.</summary>
        public virtual ulong RecallDelayedDateTime => RecallDelayedDate == default(DateTime) ? 0
            : (ulong)(RecallDelayedDate.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;

        public virtual eClientCryptomailLoadStartResult Load()
        {
            Logger.Info("> Load(link:{0}, account:{1})", this.link, this.rdAccount);
            if (this.link == null || !this.link.IsValid)
                return eClientCryptomailLoadStartResult.FAIL_LINK_NOT_VALID;
            return Core?.Load(CoreAccount) ?? eClientCryptomailLoadStartResult.FAIL_PARAMETERS;
        }

        public virtual void Cancel()
        {
            Logger.Info("> Cancel()");
            Core?.Cancel();
        }

        public virtual eCryptoAttachmentLoadStartResult LoadAttachment(iAttachment attachment, string dstFile)
        {
            Logger.Info("> LoadAttachment({0}, dst:'{1}')", attachment, dstFile);
            return Core?.LoadAttachment(CoreOf(attachment), dstFile) ?? eCryptoAttachmentLoadStartResult.FAIL_LOADER_STATE;
        }

        public virtual eClientCryptomailLoadSetReadStartResult SetRead()
        {
            Logger.Info("> SetRead()");
            return Core?.SetRead(null) ?? eClientCryptomailLoadSetReadStartResult.FAIL_LOADER_STOPED;
        }

        public virtual eClientCryptomailLoadDeliveryInfosStartResult DeliveryInfosGet()
        {
            Logger.Info("> DeliveryInfosGet()");
            return Core?.DeliveryInfosGet(null) ?? eClientCryptomailLoadDeliveryInfosStartResult.FAIL_LOADER_STOPED;
        }

        public virtual eClientCryptomailLoadDeliveryInfosStartResult AttachmentDeliveryInfosGet(iAttachment attachment)
        {
            Logger.Info("> AttachmentDeliveryInfosGet({0})", attachment);
            CoreLoadAttachment core = CoreOf(attachment);
            if (Core == null) return eClientCryptomailLoadDeliveryInfosStartResult.FAIL_LOADER_STOPED;
            return core == null ? eClientCryptomailLoadDeliveryInfosStartResult.FAIL_PARAMETERS : Core.DeliveryInfosGet(core);
        }

        public virtual eClientCryptomailResourceRecallStartResult Recall(DateTime dateTime)
        {
            Logger.Info("> Recall({0})", dateTime);
            return Core?.Recall(dateTime) ?? eClientCryptomailResourceRecallStartResult.FAIL_LOADER_STOPED;
        }
    }
}
