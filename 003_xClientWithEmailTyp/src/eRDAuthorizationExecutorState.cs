/*
 * Lists the executor's states as int values counting up from zero in declared order, so START is 0
 * and CANCELLED is 18.
 */
namespace xClientWithEmailTyp
{
    /// <summary>
    /// No member sets an explicit value, so inserting or reordering members renumbers every later
    /// state.
    /// </summary>
    public enum eRDAuthorizationExecutorState : int
    {
        START,
        INITIALIZING,
        INITIALIZING_FAIL,
        REGISTRATION_STARTING,
        LOGIN_STARTING,
        CRYPTO_CHANNEL_STARTING,
        CLEARING_INVALID_DATA,
        WAIT_APPROVE_CODE,
        START_APPROVE_CODE,
        WAIT_AUTH_SET,
        START_AUTH_SET,
        WAIT_AUTH_CHECK,
        START_AUTH_CHECK,
        START_AUTH_RESTORE,
        ENTERED,
        ENTER_FAIL,
        CONNECT_FAIL,
        CANCEL_START,
        CANCELLED
    };
}
