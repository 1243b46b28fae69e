/*
 * Disposable link value tied to a service id, with a flag telling whether it is valid.
 */
using System;

namespace xClientInterfaces
{
    public interface iStealthLink : IDisposable
    {
        Boolean IsValid { get; }
        String ServiceId { get; }
        String Value { get; }
    }
}
