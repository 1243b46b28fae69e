/*
 * Client settings: whether the extra lock is used, and the timeout for dropping authorization.
 */
using System;

namespace xClientWithEmailTyp
{
    public interface iSettings : IDisposable
    {
        Boolean UseExtraLock { get; }
        eDropAuthorizationTimeout DropAuthorizationTimeout { get; }
    }
}
