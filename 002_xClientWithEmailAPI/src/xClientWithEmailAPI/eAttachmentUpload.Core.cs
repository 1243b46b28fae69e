/*
 * The half of eAttachmentUpload that takes its values from the core's record of the upload.
 */
namespace xClientWithEmailAPI
{
    using xClientWithEmail;

    internal partial class eAttachmentUpload
    {
        public eAttachmentUpload(CoreSendAttachment core)
        {
            id_ = core.Id;
            displayName_ = core.Name;
            type_ = core.Type;
            size_ = core.Size;
            processingRate_ = core.ProcessingRate;
            state_ = core.State;
            failReason_ = core.FailReason;
        }
    }
}
