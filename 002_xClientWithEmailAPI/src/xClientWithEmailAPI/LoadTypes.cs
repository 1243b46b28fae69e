/*
 * The wrapper's types for an opened secure mail that the C++/CLI half held: its header, one tracked
 * opening or download (a delivery info), and content kept in memory.
 */
namespace xClientWithEmailAPI
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using xClientInterfaces;
    using xClientWithEmail;

    /// <summary>The header of an opened mail; Bcc is known to its sender only.</summary>
    internal class eEmailHeader : iEmailHeader
    {
        public eEmailHeader(ResourceData resource, bool isOwner)
        {
            Subject = resource.Subject;
            // The header date is handed on in local time, as the reading page shows it (delivery dates too).
            Date = resource.Sent.ToLocalTime();
            From = new iEmailBox[] { new eEmailBox(string.Empty, resource.SenderEmail) };
            To = Groups(resource.To);
            Cc = Groups(resource.Cc);
            Bcc = Groups(isOwner ? resource.Bcc : new List<string>());
        }

        /// <summary>Each address stands as a group of its own, with no name.</summary>
        private static IEnumerable<iEmailGroup> Groups(List<string> addresses)
            => addresses.Select(a => (iEmailGroup)new eEmailGroup(string.Empty, new iEmailBox[] { new eEmailBox(string.Empty, a) })).ToList();

        public string Subject { get; }
        public DateTime Date { get; }
        public IEnumerable<iEmailBox> From { get; }
        public IEnumerable<iEmailGroup> To { get; }
        public IEnumerable<iEmailGroup> Cc { get; }
        public IEnumerable<iEmailGroup> Bcc { get; }
        public IEnumerable<iEmailGroup> CarbonCopyGroups => new iEmailGroup[0];
        public IEnumerable<iEmailGroup> BlindCopyGroups => new iEmailGroup[0];

        public void Dispose()
        {
        }
    }

    internal class eDeliveryInfo : iDeliveryInfo
    {
        private readonly DeliveryData data;

        public eDeliveryInfo(DeliveryData data)
        {
            this.data = data;
        }

        public static IEnumerable<iDeliveryInfo> Of(IEnumerable<DeliveryData> items)
            => (items ?? new DeliveryData[0]).Select(d => (iDeliveryInfo)new eDeliveryInfo(d)).ToList();

        public string Addressee => data.Addressee;
        public DateTime Date => data.Date.ToLocalTime();
        public string Location => data.Location;
        public string DeviceInfo => data.DeviceInfo;
        public eAppTypeClient AppTypeClient => data.AppType;
        public eResourceDeliveryStatus Status => data.Status;

        public override string ToString() => $"{{{Addressee}, {Status}, {Date:u}}}";
    }

    internal class eMemoryStorage : iStorage
    {
        private readonly byte[] content;

        public eMemoryStorage(byte[] content)
        {
            this.content = content;
        }

        public bool IsEmpty => content.Length == 0;

        public Stream CreateStream() => new MemoryStream(content, false);

        public byte[] CreateByteArray() => (byte[])content.Clone();
    }
}
