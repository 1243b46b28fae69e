/*
 * Event data for an email connection state change; besides the current and previous state it
 * carries the failure reason and whether the connection is the receiver or the sender side.
 */
namespace xClientInterfaces
{
    public class EAConnectionStateChangeEventArgs : StateChangeEventArgs<eEmailConnectionState>
    {
        public EAConnectionStateChangeEventArgs(eEmailConnectionState curr, eEmailConnectionState prev,
            eEmailConnectionFailReason error, eConnectionType connectionType) : base(curr, prev)
        {
            Error = error;
            ConnectionType = connectionType;
        }

        public eEmailConnectionFailReason Error { get; }
        public eConnectionType ConnectionType { get; }
    }
} // namespace xClientInterfaces
