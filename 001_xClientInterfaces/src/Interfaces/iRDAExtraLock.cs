/*
 * Extra lock state with a change event. It is unlocked through BIO protection or a password, and
 * the password attempt reports a result.
 */
using System;

namespace xClientInterfaces
{
    public interface iRDAExtraLock : IDisposable
    {
        event EventHandler<RDExtraLockChangeEventArgs> IsLockedChange;
        Boolean IsLocked { get; }
        void UnlockByBIOProtection();
        eUnlockByPasswordResult UnlockByPassword(String password);
    }
}
