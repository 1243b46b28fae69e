/*
 * Event data for operations on a link: recall results and notifications, results and change
 * notifications for delivery info, and the same two delivery cases for attachments. Each type is
 * immutable once constructed. The result types pair a link with an outcome code, while the
 * notification types carry the link with either the recalled date or a delivery info object; the
 * attachment variants add an integer Id.
 */
using System;

namespace xClientInterfaces
{
    /// <summary>
    /// Carries the recall outcome code together with the date, so a handler receives both in one
    /// object.
    /// </summary>
    public class CCryptoRecallEventArgs : EventArgs
    {
        /// <summary>
        /// The date is stored exactly as passed, with its DateTimeKind unchanged.
        /// </summary>
        public CCryptoRecallEventArgs(iStealthLink link, DateTime recalledDate, eRDResourceRecallResult result)
        {
            Link = link;
            RecalledDate = recalledDate;
            Result = result;
        }

        public iStealthLink Link { get; }
        public DateTime RecalledDate { get; }
        public eRDResourceRecallResult Result { get; }
    }

    /// <summary>
    /// Unlike the recall result type, this one holds no result code, only the link and the date.
    /// </summary>
    public class CCryptoOnRecallEventArgs : EventArgs
    {
        public CCryptoOnRecallEventArgs(iStealthLink link, DateTime recalledDate)
        {
            Link = link;
            RecalledDate = recalledDate;
        }

        public iStealthLink Link { get; }
        public DateTime RecalledDate { get; }
    }

    public class CCryptoDeliveryInfosGetEventArgs : EventArgs
    {
        public CCryptoDeliveryInfosGetEventArgs(iStealthLink link, eRDResourceInfosGetResult result)
        {
            Link = link;
            Result = result;
        }

        public iStealthLink Link { get; }
        public eRDResourceInfosGetResult Result { get; }
    }

    public class CCryptoOnDeliveryInfosChangedEventArgs : EventArgs
    {
        public CCryptoOnDeliveryInfosChangedEventArgs(iStealthLink link, iDeliveryInfo info)
        {
            Link = link;
            DeliveryInfo = info;
        }

        public iStealthLink Link { get; }
        public iDeliveryInfo DeliveryInfo { get; }
    }

    /// <summary>
    /// Identifies the attachment by its integer Id and link and adds the outcome of the retrieval.
    /// </summary>
    public class CCryptoAttachmentDeliveryInfosGetEventArgs : EventArgs
    {
        public CCryptoAttachmentDeliveryInfosGetEventArgs(int id, iStealthLink link, eRDResourceInfosGetResult result)
        {
            Id = id;
            Link = link;
            Result = result;
        }

        public int Id { get; }
        public iStealthLink Link { get; }
        public eRDResourceInfosGetResult Result { get; }
    }

    /// <summary>
    /// Carries the attachment object itself as well as its Id, so a handler does not have to look
    /// it up.
    /// </summary>
    public class CCryptoOnAttacmentDeliveryInfosChangedEventArgs : EventArgs
    {
        public CCryptoOnAttacmentDeliveryInfosChangedEventArgs(int id, iStealthLink link, iAttachment attachment, iDeliveryInfo info)
        {
            Id = id;
            Link = link;
            Attachment = attachment;
            DeliveryInfo = info;
        }

        public int Id { get; }
        public iStealthLink Link { get; }
        public iAttachment Attachment { get; }
        public iDeliveryInfo DeliveryInfo { get; }
    }
}
