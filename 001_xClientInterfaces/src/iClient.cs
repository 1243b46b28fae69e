/*
 * Client lifecycle states, the result codes for starting a send, and typed event data for client
 * state transitions.
 */
namespace xClientInterfaces
{
    public enum eClientState
    {
        INITIALIZING_START,
        INITIALIZED,
        INIT_FAILED,
        SUSPENDING,
        SUSPENDED,
        CLOSING_START,
        CLOSING_PROCESS,
        CLOSED
    }

    /// <summary>
    /// Failures are negative and SUCCESS is 0, so any value below zero marks a failed start.
    /// </summary>
    public enum eClientCryptomailSendStartResult
    {
        FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3,
        FAIL_EMAIL_ACCOUNT_NOT_LOGGED_IN = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }

    public class ClientStateChangeEventArgs : StateChangeEventArgs<eClientState>
    {
        public ClientStateChangeEventArgs(eClientState currState, eClientState prevState) : base(currState, prevState) { }
    }
} // namespace xClientInterfaces
