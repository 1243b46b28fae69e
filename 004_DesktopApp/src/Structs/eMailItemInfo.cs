/*
 * Identifies a mail item and how it came about: its ids, sender and account, recipients, body,
 * subject and bundle type (new, reply, reply all or forward). It can also link to a parent item.
 * Copying is split into two groups. The permanent group is type, subject and parent. The
 * changeable group is account, sender and entry id. CopyFrom applies both. ToString gives a
 * one-line summary of the ids, addresses, subject and type.
 */
using DesktopApp.Enums;
using DesktopApp.Utils;
using System;
using xClientInterfaces;

namespace DesktopApp.Structs
{
    class eMailItemInfo
    {
        internal eMailItemInfo() { }

        internal eMailItemInfo(string _pridetiaId) { PrideTiaId = _pridetiaId; }

        internal string PrideTiaId { get; set; }

        internal string EntryId { get; set; }

        internal string Sender { get; set; }

        internal string AccountAddress { get; set; }

        internal string Provider { get; set; }

        internal eRecipientContainer Recipients { get; set; }

        internal string Body { get; set; }

        internal eRestrictions Restrictions { get; set; }

        internal DateTime Date { get; set; }
        private string subject;

        internal string Subject
        {
            get => subject;
            // Trims on every write, and null stays null. For example, "  Hi  " is stored as "Hi".
            set => subject = value?.Trim();
        }

        internal eMailType BundleType { get; set; }

        internal iStealthLink BundleLink { get; set; }

        internal eMailItemInfo Parent { get; set; }

        internal bool IsReply => BundleType == eMailType.REPLY;

        /// <summary>
        /// True for REPLY and REPLY_ALL but not for FORWARD or NEW.
        /// </summary>
        internal bool IsReplyOrReplyAll => IsReply || BundleType == eMailType.REPLY_ALL;

        internal bool IsForward => BundleType == eMailType.FORWARD;

        internal bool BundleTypeIsNew => BundleType == eMailType.NEW;

        /// <summary>
        /// Compares Sender with AccountAddress using eAddressEqulityComparer rather than plain
        /// string equality.
        /// </summary>
        internal bool IsMailBelongsToAccount => new eAddressEqulityComparer().Equals(Sender, AccountAddress);

        /// <summary>
        /// Only null counts as missing here.
        /// </summary>
        internal bool HasPrideTiaId => PrideTiaId != null;

        internal bool HasEntryId => EntryId != null;

        /// <summary>
        /// Parent is copied as the same reference, so both items then point at one parent object.
        /// </summary>
        internal void CopyPermanentInfoFrom(eMailItemInfo _originalItemInfo)
        {
            BundleType = _originalItemInfo.BundleType;
            Subject = _originalItemInfo.Subject;
            Parent = _originalItemInfo.Parent;
        }

        internal void CopyChangableInfoFrom(eMailItemInfo _originalItemInfo)
        {
            AccountAddress = _originalItemInfo.AccountAddress;
            Sender = _originalItemInfo.Sender;
            EntryId = _originalItemInfo.EntryId;
        }

        /// <summary>
        /// PrideTiaId, Provider, Recipients, Body, Restrictions, Date and BundleLink are not copied
        /// by either group.
        /// </summary>
        internal void CopyFrom(eMailItemInfo _originalItemInfo)
        {
            CopyPermanentInfoFrom(_originalItemInfo);
            CopyChangableInfoFrom(_originalItemInfo);
        }

        /// <summary>
        /// Body, recipients and provider are left out of the summary.
        /// </summary>
        public override string ToString()
        {
            return $"PrideTiaId/{PrideTiaId}, EntryId/{EntryId}, Sender/{Sender}, AccountAddress/{AccountAddress}, Subject/{Subject}, " +
                $"{string.Format("BundleType/{0}", BundleType)}";
        }
    }

}
