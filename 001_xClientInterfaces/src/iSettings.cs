/*
 * Exposes a read-only lock flag and a drop authorization timeout; because implementers are
 * IDisposable, holders can dispose them.
 */
using System;

using xClientInterfaces.Enums;

namespace xClientInterfaces
{
    public interface iSettings : IDisposable
    {
        bool UseExtraLock { get; }

        eDropAuthorizationTimeout DropAuthorizationTimeout { get; }
    }
}
