/*
 * Generic base types for event data: one carries a single result value, and the other carries a
 * current and a previous state. Each sets its values at construction, and they are read-only
 * afterward.
 */
namespace xClientInterfaces
{
    public class ResultEventArgs<T> : System.EventArgs
    {
        public ResultEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }

    public class StateChangeEventArgs<T> : System.EventArgs
    {
        public StateChangeEventArgs(T currState, T prevState)
        {
            CurrState = currState;
            PrevState = prevState;
        }

        public T CurrState { get; }
        public T PrevState { get; }
    }
} // namespace xClientInterfaces
