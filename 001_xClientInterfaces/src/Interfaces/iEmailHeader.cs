/*
 * Read-only message header: subject and date, senders as plain mailboxes, and each recipient list
 * as named mailbox groups. It is disposable once read.
 */
using System;
using System.Collections.Generic;

namespace xClientInterfaces
{
    public interface iEmailHeader : IDisposable
    {
        String Subject { get; }
        DateTime Date { get; }
        IEnumerable<iEmailBox> From { get; }
        IEnumerable<iEmailGroup> To { get; }
        IEnumerable<iEmailGroup> Cc { get; }
        IEnumerable<iEmailGroup> Bcc { get; }
        IEnumerable<iEmailGroup> CarbonCopyGroups { get; }
        IEnumerable<iEmailGroup> BlindCopyGroups { get; }
    }
}
