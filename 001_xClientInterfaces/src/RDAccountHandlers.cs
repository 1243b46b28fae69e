/*
 * Thin event data types that bind the generic state-change base to specific enums for account
 * state, authorization and password changing, plus a result type whose value is an account. They
 * declare no members of their own, so the account type exposes the account only as the inherited
 * Value.
 */
namespace xClientInterfaces
{
    public class RDStateChangeEventArgs : StateChangeEventArgs<eRDState>
    {
        public RDStateChangeEventArgs(eRDState curr, eRDState prev) : base(curr, prev) { }
    }

    public class RDAuthorizationStateEventArgs: StateChangeEventArgs<eRDAuthorizationState>
    {
        public RDAuthorizationStateEventArgs(eRDAuthorizationState curr, eRDAuthorizationState prev) : base(curr, prev) { }
    }

    public class RDChangingPasswordEventArgs: StateChangeEventArgs<eRDChangingPasswordState>
    {
        public RDChangingPasswordEventArgs(eRDChangingPasswordState curr, eRDChangingPasswordState prev) : base(curr, prev) { }
    }

    public class RDExtraLockChangeEventArgs : ResultEventArgs<iRDAccount>
    {
        public RDExtraLockChangeEventArgs(iRDAccount account) : base(account) { }
    }
}
