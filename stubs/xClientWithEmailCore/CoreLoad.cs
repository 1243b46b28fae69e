// Stand-in for the native core (which can't be had): the loader that opens a sent secure mail by its
// link for one secure-delivery account. It looks for the email carrying the link in the account's
// mailbox in the store, asks the service (the store's resource) for the content, and downloads the
// attachments to memory or to a file. No IMAP, crypto or server is involved.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using xClientInterfaces;

namespace xClientWithEmail
{
    /// <summary>The end of a recall request.</summary>
    public sealed class CoreRecall
    {
        public DateTime Date;
        public eRDResourceRecallResult Result;
    }

    /// <summary>The end of a delivery-infos request, for the mail (Attachment null) or one attachment.</summary>
    public sealed class CoreInfosResult
    {
        public CoreLoadAttachment Attachment;
        public eRDResourceInfosGetResult Result;
    }

    /// <summary>Extracted content: in memory, or written to a file.</summary>
    public sealed class CoreCryptocontent
    {
        public byte[] Buffer = new byte[0];
        public string DstPath = string.Empty;
        public eCryptocontentStorageType StorageType;
    }

    public sealed unsafe class CoreLoadAttachment
    {
        internal CoreLoadAttachment(CoreLoadExecutor loader, ResourceAttachmentData data, eAttachmentType type)
        {
            Loader = loader;
            Data = data;
            Type = type;
        }

        public CoreLoadExecutor Loader { get; }
        public ResourceAttachmentData Data { get; }
        public eAttachmentType Type { get; }
        public eAttachmentState State { get; internal set; } = eAttachmentState.NOT_DOWNLOADED;
        public eResourceDownloadStartResult FailReason { get; internal set; }
        public float DownloadRate { get; internal set; }
        public List<DeliveryData> DeliveryInfos { get; internal set; }
        /// <summary>The native object of the extracted content, owned by the loader; null before extraction.</summary>
        public void* Content { get; internal set; }
        internal int Run;
        internal bool InfosRequested;

        public bool IsBusy => State == eAttachmentState.DOWNLOADING || State == eAttachmentState.CACHED
            || State == eAttachmentState.EXTRACTING || State == eAttachmentState.CANCELLING;
    }

    public sealed unsafe class CoreLoadExecutor : IDisposable
    {
        private readonly CoreCryptomail cryptomail;
        private readonly List<CoreLoadAttachment> all = new List<CoreLoadAttachment>();
        private CoreRDAccount account;
        private int run;
        private bool infosRequested;

        internal CoreLoadExecutor(CoreCryptomail cryptomail, string link)
        {
            this.cryptomail = cryptomail;
            Link = link?.Trim();
            StateListeners = new Listeners<CLoadStateChangeEventArgs>(Client);
            AttachmentListeners = new Listeners<CoreLoadAttachment>(Client);
            RateListeners = new Listeners<EventArgs>(Client);
            RecalledListeners = new Listeners<DateTime>(Client);
            DeliveryListeners = new Listeners<DeliveryData>(Client);
            RecallListeners = new Listeners<CoreRecall>(Client);
            InfosListeners = new Listeners<CoreInfosResult>(Client);
        }

        private CoreClient Client => cryptomail.Client;

        public string Link { get; }
        public Listeners<CLoadStateChangeEventArgs> StateListeners { get; }
        public Listeners<CoreLoadAttachment> AttachmentListeners { get; }
        public Listeners<EventArgs> RateListeners { get; }
        public Listeners<DateTime> RecalledListeners { get; }
        public Listeners<DeliveryData> DeliveryListeners { get; }
        public Listeners<CoreRecall> RecallListeners { get; }
        public Listeners<CoreInfosResult> InfosListeners { get; }

        public eCLoadExecutorState State { get; private set; } = eCLoadExecutorState.NOT_STARTED;
        public eCLoadExecutorFailReason FailReason { get; private set; }
        public eResourceDownloadStartResult FailReasonService { get; private set; }
        public float DownloadRate { get; private set; }
        /// <summary>The mail's content, once the service has given it.</summary>
        public ResourceData Resource { get; private set; }
        public bool IsOwner { get; private set; }
        public List<CoreLoadAttachment> Attachments { get; } = new List<CoreLoadAttachment>();
        public List<CoreLoadAttachment> Embedded { get; } = new List<CoreLoadAttachment>();
        public List<DeliveryData> DeliveryInfos { get; private set; }
        public eResourceStateRecall RecallState { get; private set; }
        public DateTime RecalledDate { get; private set; }

        public bool IsBusy => (State >= eCLoadExecutorState.START && State < eCLoadExecutorState.EXTRACTED) || State == eCLoadExecutorState.CANCELLING;

        private bool IsExtracted => State == eCLoadExecutorState.EXTRACTED;

        private void SetState(eCLoadExecutorState state)
        {
            eCLoadExecutorState prev = State;
            State = state;
            StateListeners.Raise(new CLoadStateChangeEventArgs(state, prev));
        }

        private void Fail(eCLoadExecutorFailReason reason, eResourceDownloadStartResult service)
        {
            FailReason = reason;
            FailReasonService = service;
            SetState(eCLoadExecutorState.FAIL);
        }

        private DeliveryData Delivery(eResourceDeliveryStatus status, int attachmentId) => new DeliveryData
        {
            Addressee = account.Email, Date = DateTime.UtcNow, AttachmentId = attachmentId, Status = status,
            AppType = eAppTypeClient.DESKTOP_WINDOWS, DeviceInfo = Environment.MachineName, Location = string.Empty
        };

        /// <summary>Starts opening the mail for the secure-delivery account, whose email account must be connected.</summary>
        public eClientCryptomailLoadStartResult Load(CoreRDAccount rdAccount)
        {
            if (rdAccount == null) return eClientCryptomailLoadStartResult.FAIL_PARAMETERS;
            if (CoreLink.ServiceOf(Link) == null) return eClientCryptomailLoadStartResult.FAIL_LINK_NOT_VALID;
            if (IsBusy) return eClientCryptomailLoadStartResult.FAIL_ALREADY_LOADING;
            if (rdAccount.Owner.Account.State(eConnectionType.RECEIVER) != eEmailConnectionState.CONNECTED)
                return eClientCryptomailLoadStartResult.FAIL_EMAIL_ACCOUNT_NOT_LOGGED_IN;
            if (!rdAccount.IsAuthorized) return eClientCryptomailLoadStartResult.FAIL_RD_ACCOUNT_NOT_LOGGED_IN;
            account = rdAccount;
            int current = ++run;
            FailReason = eCLoadExecutorFailReason.UNKNOWN;
            FailReasonService = eResourceDownloadStartResult.UNKNOWN;
            SetState(eCLoadExecutorState.START);
            Client.Post(() => Run(current));
            return eClientCryptomailLoadStartResult.SUCCESS;
        }

        private void Run(int current)
        {
            if (current != run) return;
            string email = account.Email;
            SetState(eCLoadExecutorState.EMAILS_GETTING_ACCOUNT_FOLDERS);
            SetState(eCLoadExecutorState.EMAILS_PATH_CACHE_SEARCH);
            SetState(eCLoadExecutorState.EMAILS_SEARCH_BY_LINK);
            ResourceData resource = cryptomail.FindResource(Link, account.Service);
            // The sender finds the carrying email among the mail it sent.
            bool owner = resource != null && CoreCryptomail.Same(resource.SenderEmail, email);
            if (!owner && !Client.Data.Mailboxes.Any(m => CoreCryptomail.Same(m.Owner, email) && m.Link?.Trim() == Link))
            {
                Fail(eCLoadExecutorFailReason.FAIL_LINK_NOT_FOUND_IN_EMAIL_ACCOUNT, eResourceDownloadStartResult.UNKNOWN);
                return;
            }
            SetState(eCLoadExecutorState.EMAILS_GETTING_HEADER);
            SetState(eCLoadExecutorState.CHECKING_FOR_ACCESS_RIGHTS);
            if (resource == null)
            {
                Fail(eCLoadExecutorFailReason.FAIL_BY_SERVICE, eResourceDownloadStartResult.FAIL_BY_SERVICE_RESOURCE_NOT_FOUND);
                return;
            }
            if (resource.Recalled)
            {
                RecallState = eResourceStateRecall.RECALLED;
                RecalledDate = resource.RecalledDate;
                Fail(eCLoadExecutorFailReason.FAIL_BY_SERVICE, eResourceDownloadStartResult.FAIL_BY_SERVICE_RESOURCE_RECALLED_BY_OWNER);
                return;
            }
            if (!owner && cryptomail.AccessOf(resource, email) == eEmailAccessCheckResult.NO_ACCESS)
            {
                cryptomail.AddDelivery(resource, Delivery(eResourceDeliveryStatus.DOWNLOAD_REQUEST_DENY, -1));
                Fail(eCLoadExecutorFailReason.FAIL_BY_SERVICE, eResourceDownloadStartResult.FAIL_BY_SERVICE_HAS_NO_RIGHTS);
                return;
            }
            DownloadRate = 0;
            SetState(eCLoadExecutorState.DOWNLOADING);
            DownloadRate = 1;
            RateListeners.Raise(EventArgs.Empty);
            SetState(eCLoadExecutorState.CACHED);
            SetState(eCLoadExecutorState.EXTRACTING);
            Resource = resource;
            IsOwner = owner;
            Attachments.Clear();
            Embedded.Clear();
            Attachments.AddRange(resource.Attachments.Select(a => new CoreLoadAttachment(this, a, eAttachmentType.FILE)));
            Embedded.AddRange(resource.Embedded.Select(a => new CoreLoadAttachment(this, a, eAttachmentType.EMBEDDED)));
            all.AddRange(Attachments.Concat(Embedded));
            SetState(eCLoadExecutorState.EXTRACTED);
            if (!owner) cryptomail.AddDelivery(resource, Delivery(eResourceDeliveryStatus.DOWNLOADED, -1));
        }

        /// <summary>Stops a load or the attachment downloads in progress.</summary>
        public void Cancel()
        {
            foreach (CoreLoadAttachment attachment in all.Where(a => a.IsBusy))
            {
                attachment.Run++;
                SetAttachmentState(attachment, eAttachmentState.CANCELLING);
                SetAttachmentState(attachment, eAttachmentState.CANCELLED);
            }
            if (!IsBusy) return;
            run++;
            SetState(eCLoadExecutorState.CANCELLING);
            SetState(eCLoadExecutorState.CANCELLED);
        }

        private void SetAttachmentState(CoreLoadAttachment attachment, eAttachmentState state)
        {
            attachment.State = state;
            AttachmentListeners.Raise(attachment);
        }

        /// <summary>Downloads an attachment into memory (dstFile empty) or into the file dstFile.</summary>
        public eCryptoAttachmentLoadStartResult LoadAttachment(CoreLoadAttachment attachment, string dstFile)
        {
            if (attachment == null) return eCryptoAttachmentLoadStartResult.FAIL_PARAMETERS;
            if (!IsExtracted) return eCryptoAttachmentLoadStartResult.FAIL_LOADER_STATE;
            if (!Attachments.Contains(attachment) && !Embedded.Contains(attachment)) return eCryptoAttachmentLoadStartResult.FAIL_ATTACHMENT_NOT_FOUND;
            if (!account.IsAuthorized) return eCryptoAttachmentLoadStartResult.FAIL_RD_ACCOUNT_NOT_LOGGED_IN;
            string dst = dstFile ?? string.Empty;
            if (attachment.IsBusy || (attachment.State == eAttachmentState.EXTRACTED && Content(attachment).DstPath == dst))
                return eCryptoAttachmentLoadStartResult.FAIL_ALREADY_LOADED;
            int current = ++attachment.Run;
            attachment.DownloadRate = 0;
            attachment.FailReason = eResourceDownloadStartResult.UNKNOWN;
            SetAttachmentState(attachment, eAttachmentState.DOWNLOADING);
            Client.Post(() =>
            {
                if (current != attachment.Run) return;
                ResourceData resource = cryptomail.FindResource(Link, account.Service);
                if (resource == null || resource.Recalled)
                {
                    attachment.FailReason = resource == null ? eResourceDownloadStartResult.FAIL_BY_SERVICE_RESOURCE_NOT_FOUND
                        : eResourceDownloadStartResult.FAIL_BY_SERVICE_RESOURCE_RECALLED_BY_OWNER;
                    SetAttachmentState(attachment, resource == null ? eAttachmentState.FAIL : eAttachmentState.RECALLED_BY_OWNER);
                    return;
                }
                attachment.DownloadRate = 1;
                SetAttachmentState(attachment, eAttachmentState.CACHED);
                SetAttachmentState(attachment, eAttachmentState.EXTRACTING);
                var content = new CoreCryptocontent { StorageType = dst.Length == 0 ? eCryptocontentStorageType.BUFFER : eCryptocontentStorageType.FILE, DstPath = dst };
                try
                {
                    if (dst.Length == 0) content.Buffer = (byte[])attachment.Data.Content.Clone();
                    else File.WriteAllBytes(dst, attachment.Data.Content);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
                {
                    attachment.FailReason = eResourceDownloadStartResult.FAIL_TO_CREATE_LOCAL_RESOURCE;
                    SetAttachmentState(attachment, eAttachmentState.FAIL);
                    return;
                }
                ReleaseContent(attachment);
                attachment.Content = Native.New(content);
                SetAttachmentState(attachment, eAttachmentState.EXTRACTED);
                if (!IsOwner) cryptomail.AddDelivery(resource, Delivery(eResourceDeliveryStatus.DOWNLOADED, attachment.Data.Id));
            });
            return eCryptoAttachmentLoadStartResult.SUCCESS;
        }

        private static CoreCryptocontent Content(CoreLoadAttachment attachment) => Native.Get<CoreCryptocontent>(attachment.Content);

        private static void ReleaseContent(CoreLoadAttachment attachment)
        {
            Native.Release(attachment.Content);
            attachment.Content = null;
        }

        /// <summary>Tells the service that the mail (attachment null) or an attachment was read.</summary>
        public eClientCryptomailLoadSetReadStartResult SetRead(CoreLoadAttachment attachment)
        {
            if (!IsExtracted || (attachment != null && attachment.State != eAttachmentState.EXTRACTED))
                return eClientCryptomailLoadSetReadStartResult.FAIL_LINK_NOT_EXTRACTED;
            if (!account.IsAuthorized) return eClientCryptomailLoadSetReadStartResult.FAIL_NOT_AUTHORIZED;
            if (!IsOwner)
            {
                ResourceData resource = Resource;
                DeliveryData seen = Delivery(eResourceDeliveryStatus.SEEN, attachment?.Data.Id ?? -1);
                Client.Post(() => cryptomail.AddDelivery(resource, seen));
            }
            return eClientCryptomailLoadSetReadStartResult.SUCCESS;
        }

        /// <summary>Asks the service for the openings and downloads of the mail (attachment null) or of an attachment.</summary>
        public eClientCryptomailLoadDeliveryInfosStartResult DeliveryInfosGet(CoreLoadAttachment attachment)
        {
            if (!IsExtracted) return eClientCryptomailLoadDeliveryInfosStartResult.FAIL_LINK_NOT_EXTRACTED;
            if (attachment != null && !Attachments.Contains(attachment) && !Embedded.Contains(attachment))
                return eClientCryptomailLoadDeliveryInfosStartResult.FAIL_PARAMETERS;
            if (!account.IsAuthorized) return eClientCryptomailLoadDeliveryInfosStartResult.FAIL_NOT_AUTHORIZED;
            if (attachment == null ? infosRequested : attachment.InfosRequested) return eClientCryptomailLoadDeliveryInfosStartResult.FAIL_IN_PROGRESS;
            if (attachment == null) infosRequested = true;
            else attachment.InfosRequested = true;
            Client.Post(() =>
            {
                int id = attachment?.Data.Id ?? -1;
                // The service tells only the sender who opened its mail.
                var result = IsOwner ? eRDResourceInfosGetResult.SUCCESS : eRDResourceInfosGetResult.FAIL_RESOURCE_NOT_FOUND;
                List<DeliveryData> infos = IsOwner ? Resource.Deliveries.Where(d => d.AttachmentId == id).ToList() : null;
                if (attachment == null)
                {
                    infosRequested = false;
                    DeliveryInfos = infos;
                }
                else
                {
                    attachment.InfosRequested = false;
                    attachment.DeliveryInfos = infos;
                }
                InfosListeners.Raise(new CoreInfosResult { Attachment = attachment, Result = result });
            });
            return eClientCryptomailLoadDeliveryInfosStartResult.SUCCESS;
        }

        internal void OnDelivery(DeliveryData delivery)
        {
            List<DeliveryData> infos = delivery.AttachmentId == -1 ? DeliveryInfos
                : Attachments.Concat(Embedded).FirstOrDefault(a => a.Data.Id == delivery.AttachmentId)?.DeliveryInfos;
            if (infos == null) return;
            infos.Add(delivery);
            DeliveryListeners.Raise(delivery);
        }

        /// <summary>The sender recalls the mail now (a date not in the future) or at the date given.</summary>
        public eClientCryptomailResourceRecallStartResult Recall(DateTime date)
        {
            if (!IsExtracted) return eClientCryptomailResourceRecallStartResult.FAIL_LINK_NOT_EXTRACTED;
            if (!account.IsAuthorized) return eClientCryptomailResourceRecallStartResult.FAIL_NOT_AUTHORIZED;
            if (Resource.Recalled) return eClientCryptomailResourceRecallStartResult.FAIL_ALREADY_RECALLED;
            if (RecallState == eResourceStateRecall.RECALLING) return eClientCryptomailResourceRecallStartResult.FAIL_IN_PROGRESS;
            RecallState = eResourceStateRecall.RECALLING;
            Client.Post(() =>
            {
                ResourceData resource = cryptomail.FindResource(Link, account.Service);
                var answer = new CoreRecall { Date = date, Result = eRDResourceRecallResult.SUCCESS };
                if (resource == null) answer.Result = eRDResourceRecallResult.FAIL_BY_SERVICE_RESOURCE_NOT_FOUND;
                else if (!CoreCryptomail.Same(resource.SenderEmail, account.Email)) answer.Result = eRDResourceRecallResult.FAIL_RESOURCE_OWNER_MISSMATCH;
                else if (resource.Recalled) answer.Result = eRDResourceRecallResult.FAIL_BY_ALREADY_STARTED;
                bool now = answer.Result == eRDResourceRecallResult.SUCCESS && date.ToUniversalTime() <= DateTime.UtcNow;
                if (answer.Result == eRDResourceRecallResult.SUCCESS && !now)
                {
                    resource.RecallDelayed = date;
                    Client.Save();
                }
                if (now) answer.Date = DateTime.UtcNow;
                RecallListeners.Raise(answer);
                if (now) cryptomail.SetRecalled(resource, answer.Date);
                RecallState = resource != null && resource.Recalled ? eResourceStateRecall.RECALLED : eResourceStateRecall.NONE;
            });
            return eClientCryptomailResourceRecallStartResult.SUCCESS;
        }

        internal void OnRecalled(DateTime date)
        {
            RecallState = eResourceStateRecall.RECALLED;
            RecalledDate = date;
            if (IsExtracted && !IsOwner)
            {
                Cancel();
                // The recipient's attachments are withdrawn with the mail.
                foreach (CoreLoadAttachment attachment in Attachments) SetAttachmentState(attachment, eAttachmentState.RECALLED_BY_OWNER);
                SetState(eCLoadExecutorState.RECALLED_BY_OWNER);
            }
            RecalledListeners.Raise(date);
        }

        public void Dispose()
        {
            run++;
            cryptomail.Drop(this);
            foreach (CoreLoadAttachment attachment in all) ReleaseContent(attachment);
        }
    }
}
