/*
 * Event data for a service mode change, carrying the mode and a read-only reason, plus a plain
 * pair of current and previous states for an add executor.
 */
namespace xClientInterfaces
{
    public class RDServiceModeChangeArgs: System.EventArgs
    {
        public RDServiceModeChangeArgs(eRDServiceMode serviceMode, eRDServiceReadOnlyReason readOnlyReason)
        {
            ServiceMode = serviceMode;
            ServiceReadOnlyReason = readOnlyReason;
        }

        public eRDServiceMode ServiceMode { get; }
        public eRDServiceReadOnlyReason ServiceReadOnlyReason { get; }

    }

    public class RDAddStateChangeEventArgs: StateChangeEventArgs<eRDAAddExecutorState>
	{
        public RDAddStateChangeEventArgs(eRDAAddExecutorState currState, eRDAAddExecutorState prevState) : base(currState, prevState) { }
    }
} // namespace xClientInterfaces
