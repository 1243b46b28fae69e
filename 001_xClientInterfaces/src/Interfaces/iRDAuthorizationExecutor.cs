/*
 * Step-by-step authorization for an account. Start begins it; then approve codes, password setup
 * or check, and restore are fed in, each returning a start result. State and StateChange track
 * progress, and Cancel stops the flow.
 */
using System;

namespace xClientInterfaces
{
    public interface iRDAuthorizationExecutor : IDisposable
    {
        event EventHandler<RDAuthorizationStateEventArgs> StateChange;
        eRDAuthorizationState State { get; }
        eRDAuthorizationExecutorFail CurrentFail { get; }
        /// <summary>
        /// Paired with CurrentFail, this gives the wait before another attempt.
        /// </summary>
        TimeSpan NextTryAfter { get; }
        String PhoneNumberHint { get; }
        eRDAccountAuthorizeStartResult Start();
        eRDExecutorStartResult SetupApproveCode( String code );
        eRDExecutorStartResult SetupPassword( String password );
        eRDExecutorStartResult CheckPassword( String password );
        eRDExecutorStartResult RestoreStart();
        void Cancel();
        Boolean CheckBusy();
        eRDExecutorStartResult RequestApproveCodeResend();
        Version VersionRecommended { get; }
    }
}
