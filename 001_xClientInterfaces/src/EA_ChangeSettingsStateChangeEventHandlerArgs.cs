/*
 * Event data for a settings-change executor's state transitions; it holds the executor and a
 * failure reason alongside the two states.
 */
namespace xClientInterfaces
{
    public class EA_ChangeSettingsStateChangeEventHandlerArgs: StateChangeEventArgs<eEAChangeSettingsExecutorState>
    {
        /// <summary>
        /// Treats newState as current and reads the executor's present State as previous, so it
        /// must be built before the executor switches state.
        /// </summary>
        public EA_ChangeSettingsStateChangeEventHandlerArgs(eEAChangeSettingsExecutorState newState, iEAChangeSettingsExecutor executor,
                                                           eEAChangeSettingsExecutorFailReason error)
                        : base(newState, executor.State) {
            Executor = executor;
            Error = error;
        }
        /// <summary>
        /// Reads executor.State as current and oldState as previous, so it fits after the executor
        /// has switched; a null executor throws when State is read.
        /// </summary>
        public EA_ChangeSettingsStateChangeEventHandlerArgs(iEAChangeSettingsExecutor executor, eEAChangeSettingsExecutorState oldState,
                                                           eEAChangeSettingsExecutorFailReason error)
                        : base(executor.State, oldState) {
            Executor = executor;
            Error = error;
        }

        public iEAChangeSettingsExecutor Executor { get; }
        public eEAChangeSettingsExecutorFailReason Error { get; }
    }
}
