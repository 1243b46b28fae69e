/*
 * Event data for adding and removing email accounts. The add type records an executor, its state
 * transition and a failure reason. The remove type carries the email as its value.
 */
namespace xClientInterfaces
{
    public class EAAddStateChangeEventArgs: StateChangeEventArgs<eEAAddExecutorState>
    {
        /// <summary>
        /// Reads the current state from executor.State and takes the previous state from oldState;
        /// only this overload sets Email.
        /// </summary>
        public EAAddStateChangeEventArgs(iEAAddExecutor executor, eEAAddExecutorState oldState, 
            eEmailConnectionFailReason error, string email) : base(executor.State, oldState)
        {
            Executor = executor;
            Error = error;
            Email = email;
        }
        /// <summary>
        /// The argument roles are swapped here: newState is the current state and executor.State is
        /// read as the previous one, so build it before the executor changes state. Email stays
        /// null, and a null executor throws when State is read.
        /// </summary>
        public EAAddStateChangeEventArgs(eEAAddExecutorState newState, iEAAddExecutor executor, 
            eEmailConnectionFailReason error) : base(newState, executor.State)
        {
            Executor = executor;
            Error = error;
        }

        public iEAAddExecutor Executor { get; }
        public eEmailConnectionFailReason Error { get; }
        public string Email { get; }
    }

    public class EARemoveCompleteEventArgs: ResultEventArgs<string>
    {
        public EARemoveCompleteEventArgs(string email) : base(email) { }
        public string Email => Value;
    }
} // namespace xClientInterfaces
