/*
 * Read-only mail server endpoint: host, port, encryption mode, and a check that the settings are
 * usable. It is disposable.
 */
using System;

namespace xClientInterfaces
{
    public interface iEmailConnectionSettings : IDisposable
    {
        String Server { get; }
        UInt16 Port { get; }
        eConnectionEncryption Encryption { get; }
        Boolean IsValid();
    }
}
