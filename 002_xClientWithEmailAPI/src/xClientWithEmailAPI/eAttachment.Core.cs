/*
 * The half of eAttachment over the core loader's attachment: its description, download state and
 * content, its delivery infos, and the notice that it was read.
 */
namespace xClientWithEmailAPI
{
    using System.Collections.Generic;
    using xClientInterfaces;
    using xClientWithEmail;

    internal partial class eAttachment
    {
        public unsafe eAttachment(CoreLoadAttachment core)
        {
            attachment_ = (iAttachmentDownload*)Native.New(core);
            // The core's set-read answer carries nothing for the wrapper.
            mspHandlerSetRead_ = new MspSetReadHandler(null);
        }

        /// <summary>The core's attachment, kept after the release: a dropped loader still lists it.</summary>
        private CoreLoadAttachment released;

        internal unsafe CoreLoadAttachment Core => released ?? Native.Get<CoreLoadAttachment>(attachment_);

        /// <summary>Drops the native attachment when its loader is released.</summary>
        internal unsafe void ReleaseCore()
        {
            released = Core;
            Native.Release(attachment_);
            attachment_ = null;
        }

        public virtual int Id => Core.Data.Id;

        public virtual string DisplayName => Core.Data.Name;

        public virtual ulong Size => (ulong)(Core.Data.Content?.Length ?? 0);

        public virtual eAttachmentType Type => Core.Type;

        public virtual eAttachmentState State => Core.State;

        public virtual eResourceDownloadStartResult FailReason => Core.FailReason;

        public virtual float DownloadRate => Core.DownloadRate;

        /// <summary>The extracted content; empty content before the attachment is extracted.</summary>
        public virtual unsafe xClientInterfaces.iCryptocontent Cryptocontent => Core.Content == null
            ? (xClientInterfaces.iCryptocontent)new eEmptyCryptocontent()
            : new eCryptocontent((xClientWithEmail.iCryptocontent*)Core.Content);

        public virtual IEnumerable<iDeliveryInfo> DeliveryInfos => eDeliveryInfo.Of(Core.DeliveryInfos);

        public virtual eClientCryptomailLoadSetReadStartResult SetRead() => Core.Loader.SetRead(Core);
    }
}
