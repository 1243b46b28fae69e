// Stand-in for the native core (which can't be had): what the stand-in keeps of sent secure mail.
// A sealed resource stands in for the service's copy of the content; a mailbox message stands in for
// the email that carries the link, delivered without SMTP into the recipient's mailbox.
using System;
using System.Collections.Generic;
using xClientInterfaces;

namespace xClientWithEmail
{
    /// <summary>The content of one sent secure mail, kept under its link.</summary>
    public class ResourceData
    {
        public string Link;
        public string Service;
        public string SenderEmail;
        public string Subject;
        public string Html;
        public uint Restrictions;
        public DateTime Sent;
        public DateTime RecallDelayed;
        public bool Recalled;
        public DateTime RecalledDate;
        public List<string> To = new List<string>();
        public List<string> Cc = new List<string>();
        public List<string> Bcc = new List<string>();
        public List<ResourceAttachmentData> Attachments = new List<ResourceAttachmentData>();
        public List<ResourceAttachmentData> Embedded = new List<ResourceAttachmentData>();
        public List<DeliveryData> Deliveries = new List<DeliveryData>();
    }

    public class ResourceAttachmentData
    {
        public int Id;
        public string Name;
        public byte[] Content;
    }

    /// <summary>One opening or download of a resource (or of one of its attachments) by an addressee.</summary>
    public class DeliveryData
    {
        public string Addressee;
        public DateTime Date;
        public int AttachmentId = -1;
        public eResourceDeliveryStatus Status;
        public eAppTypeClient AppType;
        public string DeviceInfo;
        public string Location;
    }

    /// <summary>An email in a mailbox: the one that carries a secure mail's link to a recipient.</summary>
    public class MailboxMessageData
    {
        public string Owner;
        public string From;
        public string Subject;
        public string Body;
        public string Link;
        public DateTime Date;
    }

    public partial class StoreData
    {
        public List<ResourceData> Resources = new List<ResourceData>();
        public List<MailboxMessageData> Mailboxes = new List<MailboxMessageData>();
    }
}
