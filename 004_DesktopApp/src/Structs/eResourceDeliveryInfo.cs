/*
 * Describes one delivery or read event for a mail body or an attachment. The constructors set
 * kind, status and optional date. The two CopyFrom overloads fill in the rest, one from the
 * attachment and one from the delivery record.
 */
using DesktopApp.Enums;
using System;
using xClientInterfaces;

namespace DesktopApp.Structs
{
    class eResourceDeliveryInfo
    {
        /// <summary>
        /// Without a date, DateTime.MinValue is stored.
        /// </summary>
        internal eResourceDeliveryInfo(eUIResourceType _type, eUIResourceDeliveryStatus _status) : this(_type, _status, DateTime.MinValue)
        {

        }

        /// <summary>
        /// The initializer is always overwritten, because every constructor ends by assigning
        /// DateTime.
        /// </summary>
        internal DateTime DateTime { get; set; } = DateTime.MinValue;

        internal eResourceDeliveryInfo(eUIResourceType _type, eUIResourceDeliveryStatus _status, DateTime _dateTime)
        {
            Status = _status;
            Type = _type;
            DateTime = _dateTime;
        }

        internal eUIResourceDeliveryStatus Status { get; set; }

        internal string DeviceInfo { get; set; }

        internal string Location { get; set; }

        internal string FileName { get; set; }

        internal eUIResourceType Type { get; set; }

        internal eDeviceType DeviceType { get; set; }

        internal string Addresse { get; set; }

        internal int ResourceId { get; set; }

        /// <summary>
        /// Only the id and display name come from the attachment. Status, Type and the delivery
        /// fields are left unchanged.
        /// </summary>
        internal void CopyFrom(iAttachment _attachment)
        {
            ResourceId = _attachment.Id;
            FileName = _attachment.DisplayName;
        }

        /// <summary>
        /// Copies the date, addressee, location and device text from the record. The device type
        /// goes through ToDeviceType. Status and Type are not touched.
        /// </summary>
        internal void CopyFrom(iDeliveryInfo _info)
        {
            DateTime = _info.Date;
            Addresse = _info.Addressee;
            Location = _info.Location;
            DeviceInfo = _info.DeviceInfo;
            DeviceType = _info.AppTypeClient.ToDeviceType();
        }

        /// <summary>
        /// These flags read only Status and Type. Because Status holds one value, IsSeen and
        /// IsDelivered are never both true.
        /// </summary>
        internal bool IsSeen => Status == eUIResourceDeliveryStatus.SEEN;

        internal bool IsDelivered => Status == eUIResourceDeliveryStatus.DELIVERED;

        internal bool IsEmailBody => Type == eUIResourceType.EMAIL_BODY;
    }
}
