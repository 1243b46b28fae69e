/*
 * A named group of mailbox addresses, used by message headers for each recipient list.
 */
using System;
using System.Collections.Generic;

namespace xClientInterfaces
{
    public interface iEmailGroup
    {
        String Name { get; }
        IEnumerable<iEmailBox> Addresses { get; }
    }
}
