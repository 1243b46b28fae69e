/*
 * Holds the event argument classes used around the email components, each a snapshot built from
 * constructor arguments and read back through virtual, getter-only properties. Most follow one
 * pattern: a base class pairs a current and a previous value of one state enum, and a
 * ...ChangeEventArgs subclass forwards both to the base constructor, in two cases also storing an
 * error code, an executor or a connection type. A second family wraps a single string or object
 * under Value, and its subclasses add a named alias property that returns that same Value. None of
 * these classes raises events or checks its arguments; they only carry data from a sender to its
 * handlers.
 */
namespace xClientWithEmailTyp {
 /// <summary>
 /// Base for executor state notifications; its fields are assigned only in the constructor, so a
 /// handler sees the pair exactly as it was when the args object was built.
 /// </summary>
 public class EAAddExecutorStateEventArgs : System.EventArgs {
    private eEAAddExecutorState currState;
    private eEAAddExecutorState prevState;
    public virtual eEAAddExecutorState CurrState {
      get {
       return currState;
      }
    }

    public virtual eEAAddExecutorState PrevState {
      get {
       return prevState;
      }
    }

    public EAAddExecutorStateEventArgs(eEAAddExecutorState _currState, eEAAddExecutorState _prevState) {
      this.currState = _currState;
      this.prevState = _prevState;
    }

  }

 /// <summary>
 /// Adds the executor whose state moved and a failure reason to the inherited state pair; the
 /// constructor stores whatever error value is passed, with no check against CurrState or
 /// PrevState.
 /// </summary>
 public class EAAddStateChangeEventArgs : EAAddExecutorStateEventArgs {
    public EAAddStateChangeEventArgs(eEAAddExecutorState _currState, eEAAddExecutorState _prevState, iEAAddExecutor _executor, eEmailConnectionFailReason _error) : base(_currState, _prevState) {
      this.executor = _executor;
      this.error = _error;
    }

    private iEAAddExecutor executor;
    private eEmailConnectionFailReason error;
    public virtual iEAAddExecutor Executor {
      get {
       return executor;
      }
    }

    public virtual eEmailConnectionFailReason Error {
      get {
       return error;
      }
    }

  }

 /// <summary>
 /// Shared base for args that carry one string; subclasses expose it under a more specific name
 /// without storing a second copy.
 /// </summary>
 public class StringValueEventArgs : System.EventArgs {
    private string value;
    public StringValueEventArgs(string _value) {
      this.value = _value;
    }

    public virtual string Value {
      get {
       return value;
      }
    }

  }

 public class EARemoveCompleteEventArgs : StringValueEventArgs {
    public EARemoveCompleteEventArgs(string email) : base(email) {
    }

    /// <summary>
    /// Reads Value from the base, so Email and Value always return the same string.
    /// </summary>
    public virtual string Email {
      get {
       return Value;
      }
    }

  }

 /// <summary>
 /// Same current/previous pattern as the executor args, applied to eEmailConnectionState.
 /// </summary>
 public class EAConnectionStateEventArgs : System.EventArgs {
    private eEmailConnectionState currState;
    private eEmailConnectionState prevState;
    public EAConnectionStateEventArgs(eEmailConnectionState _currState, eEmailConnectionState _prevState) {
      this.currState = _currState;
      this.prevState = _prevState;
    }

    public virtual eEmailConnectionState CurrState {
      get {
       return currState;
      }
    }

    public virtual eEmailConnectionState PrevState {
      get {
       return prevState;
      }
    }

  }

 /// <summary>
 /// Extends the connection state pair with a failure reason and the connection type, both taken as
 /// given at construction.
 /// </summary>
 public class EAConnectionStateChangeEventArgs : EAConnectionStateEventArgs {
    private eEmailConnectionFailReason error;
    private eConnectionType connectionType;
    public EAConnectionStateChangeEventArgs(eEmailConnectionState _curr, eEmailConnectionState _prev, eEmailConnectionFailReason _error,
     eConnectionType _connectionType) : base(_curr, _prev) {
      this.error = _error;
      this.connectionType = _connectionType;
    }

    public virtual eEmailConnectionFailReason Error {
      get {
       return error;
      }
    }

    public virtual eConnectionType ConnectionType {
      get {
       return connectionType;
      }
    }

  }

 public class RDEventArgs : StringValueEventArgs {
    public RDEventArgs(string service) : base(service) {
    }

    /// <summary>
    /// Alias for the base Value, which holds the service string passed to the constructor.
    /// </summary>
    public virtual string Service {
      get {
       return Value;
      }
    }

  }

 /// <summary>
 /// Base pair for eRDAuthorizationState transitions; RDAuthorizationStateEventArgs below forwards
 /// both values unchanged and adds no members.
 /// </summary>
 public class RDAuthorizationStateBaseEventArgs : System.EventArgs {
    private eRDAuthorizationState currState;
    private eRDAuthorizationState prevState;
    public virtual eRDAuthorizationState CurrState {
      get {
       return currState;
      }
    }

    public virtual eRDAuthorizationState PrevState {
      get {
       return prevState;
      }
    }

    public RDAuthorizationStateBaseEventArgs(eRDAuthorizationState _currState, eRDAuthorizationState _prevState) {
      this.currState = _currState;
      this.prevState = _prevState;
    }

  }

 public class RDAuthorizationStateEventArgs : RDAuthorizationStateBaseEventArgs {
    public RDAuthorizationStateEventArgs(eRDAuthorizationState curr, eRDAuthorizationState prev) : base(curr, prev) {
    }

  }

 /// <summary>
 /// Base pair for eRDState transitions; the subclass only gives the event a distinct type.
 /// </summary>
 public class RDStateBaseEventArgs : System.EventArgs {
    private eRDState currState;
    private eRDState prevState;
    public RDStateBaseEventArgs(eRDState _currState, eRDState _prevState) {
      this.currState = _currState;
      this.prevState = _prevState;
    }

    public virtual eRDState CurrState {
      get {
       return currState;
      }
    }

    public virtual eRDState PrevState {
      get {
       return prevState;
      }
    }

  }

 public class RDStateChangeEventArgs : RDStateBaseEventArgs {
    public RDStateChangeEventArgs(eRDState curr, eRDState prev) : base(curr, prev) {
    }

  }

 /// <summary>
 /// Base pair for eRDChangingPasswordState transitions, again with a subclass that adds no state.
 /// </summary>
 public class RDChangingPasswordStateBaseEventArgs : System.EventArgs {
    private eRDChangingPasswordState currState;
    private eRDChangingPasswordState prevState;
    public RDChangingPasswordStateBaseEventArgs(eRDChangingPasswordState _currState, eRDChangingPasswordState _prevState) {
      this.currState = _currState;
      this.prevState = _prevState;
    }

    public virtual eRDChangingPasswordState CurrState {
      get {
       return currState;
      }
    }

    public virtual eRDChangingPasswordState PrevState {
      get {
       return prevState;
      }
    }

  }

 public class RDChangingPasswordEventArgs : RDChangingPasswordStateBaseEventArgs {
    public RDChangingPasswordEventArgs(eRDChangingPasswordState curr, eRDChangingPasswordState prev) : base(curr, prev) {
    }

  }

 /// <summary>
 /// Wraps one iRDAccount reference; the constructor accepts null without complaint, so a handler
 /// receives whatever the sender passed.
 /// </summary>
 public class RDAccountEventArgs : System.EventArgs {
    private iRDAccount value;
    public RDAccountEventArgs(iRDAccount _value) {
      this.value = _value;
    }

    public virtual iRDAccount Value {
      get {
       return value;
      }
    }

  }

 /// <summary>
 /// Gives the account notification its own type while reusing Value from the base.
 /// </summary>
 public class RDExtraLockChangeEventArgs : RDAccountEventArgs {
    public RDExtraLockChangeEventArgs(iRDAccount account) : base(account) {
    }

  }

 /// <summary>
 /// Current/previous pair for eCLoadExecutorState, mirrored by CLoadStateChangeEventArgs, which
 /// only forwards both values.
 /// </summary>
 public class CLoadExecutorStateEventArgs : System.EventArgs {
    private eCLoadExecutorState currState;
    private eCLoadExecutorState prevState;
    public CLoadExecutorStateEventArgs(eCLoadExecutorState _currState, eCLoadExecutorState _prevState) {
      this.currState = _currState;
      this.prevState = _prevState;
    }

    public virtual eCLoadExecutorState CurrState {
      get {
       return currState;
      }
    }

    public virtual eCLoadExecutorState PrevState {
      get {
       return prevState;
      }
    }

  }

 public class CLoadStateChangeEventArgs : CLoadExecutorStateEventArgs {
    public CLoadStateChangeEventArgs(eCLoadExecutorState currState, eCLoadExecutorState prevState) : base(currState, prevState) {
    }

  }

 public class AttachmentEventArgs : System.EventArgs {
    private iAttachment value;
    public AttachmentEventArgs(iAttachment _value) {
      this.value = _value;
    }

    public virtual iAttachment Value {
      get {
       return value;
      }
    }

  }

 /// <summary>
 /// Attachment returns the base Value, so both properties refer to the same iAttachment.
 /// </summary>
 public class CLoadAttachmentUpdateEventArgs : AttachmentEventArgs {
    public CLoadAttachmentUpdateEventArgs(iAttachment attachment) : base(attachment) {
    }

    public virtual iAttachment Attachment {
      get {
       return Value;
      }
    }

  }

 /// <summary>
 /// Unlike the other args classes here, its fields are protected rather than private, so a derived
 /// class can read or overwrite link and result directly, bypassing the virtual getters.
 /// </summary>
 public class CCryptoSetReadEventArgs : System.EventArgs {
    protected iStealthLink link;
    protected eRDResourceSetReadResult result;
    public CCryptoSetReadEventArgs(iStealthLink _link, eRDResourceSetReadResult _result) {
      this.link = _link;
      this.result = _result;
    }

    public virtual iStealthLink Link {
      get {
       return link;
      }
    }

    public virtual eRDResourceSetReadResult Result {
      get {
       return result;
      }
    }

  }

 /// <summary>
 /// Current/previous pair for eCSendExecutorState, mirrored by CSendStateChangeEventArgs.
 /// </summary>
 public class CSendExecutorStateEventArgs : System.EventArgs {
    private eCSendExecutorState currState;
    private eCSendExecutorState prevState;
    public CSendExecutorStateEventArgs(eCSendExecutorState _currState, eCSendExecutorState _prevState) {
      this.currState = _currState;
      this.prevState = _prevState;
    }

    public virtual eCSendExecutorState CurrState {
      get {
       return currState;
      }
    }

    public virtual eCSendExecutorState PrevState {
      get {
       return prevState;
      }
    }

  }

 public class CSendStateChangeEventArgs : CSendExecutorStateEventArgs {
    public CSendStateChangeEventArgs(eCSendExecutorState currState, eCSendExecutorState prevState) : base(currState, prevState) {
    }

  }

 /// <summary>
 /// Stores only the previous address state and the address itself, kept by reference; no current
 /// state is captured, so anything a handler reads from Address reflects that object when it is
 /// read, not when the args were built.
 /// </summary>
 public class CSendAddressStateChangeEventArgs : System.EventArgs {
    private iCryptomailAddress address;
    private eCryptomailAddressState prevState;
    public CSendAddressStateChangeEventArgs(iCryptomailAddress _address, eCryptomailAddressState _prevState) {
      this.address = _address;
      this.prevState = _prevState;
    }

    public virtual iCryptomailAddress Address {
      get {
       return address;
      }
    }

    public virtual eCryptomailAddressState PrevState {
      get {
       return prevState;
      }
    }

  }

 /// <summary>
 /// Shared base for upload notifications; the three subclasses below share one shape, each adding
 /// an Attachment alias for Value, and differ only in their type name.
 /// </summary>
 public class AttachmentUploadEventArgs : System.EventArgs {
    private iAttachmentUpload value;
    public AttachmentUploadEventArgs(iAttachmentUpload _value) {
      this.value = _value;
    }

    public virtual iAttachmentUpload Value {
      get {
       return value;
      }
    }

  }

 /// <summary>
 /// Alias for Value; the separate type lets a handler tell this notification apart from the update
 /// and rate-update ones.
 /// </summary>
 public class CSendEmbeddedAttachmentNewEventArgs : AttachmentUploadEventArgs {
    public CSendEmbeddedAttachmentNewEventArgs(iAttachmentUpload attachment) : base(attachment) {
    }

    public virtual iAttachmentUpload Attachment {
      get {
       return Value;
      }
    }

  }

 public class CSendAttachmentUpdateEventArgs : AttachmentUploadEventArgs {
    public CSendAttachmentUpdateEventArgs(iAttachmentUpload attachment) : base(attachment) {
    }

    /// <summary>
    /// Returns the same iAttachmentUpload as Value.
    /// </summary>
    public virtual iAttachmentUpload Attachment {
      get {
       return Value;
      }
    }

  }

 public class CSendAttachmentUploadRateUpdateEventArgs : AttachmentUploadEventArgs {
    public CSendAttachmentUploadRateUpdateEventArgs(iAttachmentUpload attachment) : base(attachment) {
    }

    /// <summary>
    /// Returns the same iAttachmentUpload as Value; the class exists only so this notification has
    /// its own type.
    /// </summary>
    public virtual iAttachmentUpload Attachment {
      get {
       return Value;
      }
    }

  }

}
