/*
 * Carries a client state transition as a current and previous eClientState, both fixed at
 * construction and readable only through virtual getters; ClientStateChangeEventArgs adds nothing
 * and only gives the event its own type.
 */
namespace xClientWithEmailTyp {
 public class ClientStateEventArgs : System.EventArgs {
    private eClientState currState;
    private eClientState prevState;
    public ClientStateEventArgs(eClientState _currState, eClientState _prevState) {
      this.currState = _currState;
      this.prevState = _prevState;
    }

    public virtual eClientState CurrState {
      get {
       return currState;
      }
    }

    public virtual eClientState PrevState {
      get {
       return prevState;
      }
    }

  }

 public class ClientStateChangeEventArgs : ClientStateEventArgs {
    public ClientStateChangeEventArgs(eClientState curr, eClientState prev) : base(curr, prev) {
    }

  }

}
