/*
 * Pairs an attachment with the load state of its delivery information.
 */
using DesktopApp.Enums;
using xClientInterfaces;

namespace DesktopApp.Structs
{
    class eAttachmentDeliveryInfoLoadData
    {
        public eAttachmentDeliveryInfoLoadData(iAttachment _attachment, eDeliveryInfoLoadState _state)
        {
            Attachment = _attachment;
            State = _state;
        }

        internal iAttachment Attachment { get; }

        /// <summary>
        /// State can change after construction, while Attachment stays fixed.
        /// </summary>
        internal eDeliveryInfoLoadState State { get; set; }

        internal bool IsDownloading => State == eDeliveryInfoLoadState.DOWNLOADING;

        /// <summary>
        /// Both flags read State, so at most one of them is true at a time.
        /// </summary>
        internal bool IsDonwloaded => State == eDeliveryInfoLoadState.DOWNLOADED;
    }
}
