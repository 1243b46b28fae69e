/*
 * Event data for an executor state change, giving read-only access to the executor through its
 * getter.
 */
namespace xClientWithEmailTyp
{
    public class RDAuthorizationStateChangeEventArgs : se_state_change_event_args
    {
        iRDAuthorizationExecutor executor;
        public iRDAuthorizationExecutor Executor { get => executor; }
    }
}
