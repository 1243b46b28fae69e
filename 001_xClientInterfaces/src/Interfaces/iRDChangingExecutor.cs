/*
 * Password change flow for an account, shaped like authorization. Start begins it, then
 * CheckPassword and SetupPassword feed passwords in. State events, the failure reason and the
 * retry delay are exposed.
 */
using System;

namespace xClientInterfaces
{
    public interface iRDChangingExecutor : IDisposable
    {
        event EventHandler<RDChangingPasswordEventArgs> StateChange;
        eRDChangingPasswordState State { get; }
        eRDAuthorizationExecutorFail CurrentFail { get; }
        TimeSpan NextTryAfter { get; }
        eRDAccountChangePasswordStartResult Start();
        eRDExecutorStartResult CheckPassword( String password );
        eRDExecutorStartResult SetupPassword( String password );
        void Cancel();
        Boolean CheckBusy();
    }
}
