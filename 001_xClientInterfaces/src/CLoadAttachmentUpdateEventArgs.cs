/*
 * Wraps an attachment as event data and exposes the stored Value again under the name Attachment.
 */
namespace xClientInterfaces
{
    public class CLoadAttachmentUpdateEventArgs: ResultEventArgs<iAttachment>
    {
        public CLoadAttachmentUpdateEventArgs(iAttachment attachment) : base(attachment) { }
        public iAttachment Attachment => Value;
    }
} // namespace xClientInterfaces
