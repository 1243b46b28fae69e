/*
 * Wraps client account services so managed callers can use them. eUserServices owns a list of user
 * services and disposes those that are disposable when it is disposed. The three executors share
 * one pattern. Native code reports a state change through RaiseEvent, the executor logs it (except
 * password changing), and then it passes the same args to the subscribers of its event. When
 * disposed, each executor runs its own Destroy and then releases its native handler and executor
 * objects, and the password executor also releases its account handle.
 */
#pragma warning disable 1591

namespace xClientWithEmailAPI {

using System;
using System.Collections.Generic;
using xClientInterfaces;

/// <summary>
/// Holds the user services and owns the disposable ones among them: disposing this collection
/// disposes each of them.
/// </summary>
internal class eUserServices : iUserServices, System.IDisposable
{
    #region [.public property's.]

    /// <summary>
    /// Returns the live list itself rather than a snapshot, so callers see services added later
    /// through Add.
    /// </summary>
    public virtual System.Collections.Generic.IEnumerable<iUserService> Services
    {
        get
        {
            return items_;
        }
    }

    #endregion


    #region [.public method's.]

    /// <summary>
    /// Accepts any value, including null or a service already present; a null is skipped at
    /// disposal, while a duplicate disposable service would be disposed once per entry.
    /// </summary>
    public void Add(iUserService A_0)
    {
        items_.Add(A_0);
    }

    #endregion


    #region .dispose pattern.

    /// <summary>
    /// Set on the first Destroy so that repeated Dispose calls do nothing.
    /// </summary>
    private bool isDisposed_ = false;
    private System.Collections.Generic.List<iUserService> items_ = null;

    public eUserServices()
    {
        items_ = new System.Collections.Generic.List<iUserService>();
    }

    private void Destroy()
    {
        if (!isDisposed_)
        {
            isDisposed_ = true;
            foreach (iUserService iusCurr in items_)
            {
                // Services that do not implement IDisposable, and null entries (for which `as`
                // yields null), are skipped rather than causing an error.
                System.IDisposable idDisposable = iusCurr as System.IDisposable;
                if (idDisposable != null)
                {
                    idDisposable.Dispose();
                }
            }
            // Clearing drops the references, so after disposal Services enumerates nothing.
            items_.Clear();
        }
    }

    /// <summary>
    /// With false nothing is released; U1 marshals the flag as a single byte when called across
    /// interop.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool A_0)
    {
        if (A_0)
        {
            Destroy();
        }
    }

    /// <summary>
    /// SuppressFinalize follows the standard pattern, because Dispose(true) has already done the
    /// cleanup.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion
}

internal partial class eRDAuthorizationExecutor : iRDAuthorizationExecutor, iListener<RDAuthorizationStateEventArgs>
{
    #region [.public event's.]

    public virtual event System.EventHandler<RDAuthorizationStateEventArgs> StateChange
    {
        // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
        // cannot lose each other's Combine or Remove results.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            stateChange = (System.EventHandler<RDAuthorizationStateEventArgs>)System.Delegate.Combine(stateChange, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            stateChange = (System.EventHandler<RDAuthorizationStateEventArgs>)System.Delegate.Remove(stateChange, value);
        }
    }

    /// <summary>
    /// SpecialName marks this as the event's raise method; it passes the given sender and args to
    /// all subscribers.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_StateChange(object value0, RDAuthorizationStateEventArgs value1)
    {
        // Copying the delegate to a local first means an unsubscribe on another thread between the
        // null check and the call cannot leave a null to invoke.
        System.EventHandler<RDAuthorizationStateEventArgs> eventHandler = stateChange;
        if (eventHandler != null)
        {
            eventHandler(value0, value1);
        }
    }

    #endregion


    #region [.public internal method's.]

    /// <summary>
    /// The doubled braces emit literal braces, giving text such as {State:X, CurrentFail:Y}.
    /// </summary>
    public override string ToString()
    {
        return string.Format("{{State:{0}, CurrentFail:{1}}}", State, CurrentFail);
    }

    #endregion


    #region [.public method's.]

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public virtual bool CheckBusy()
    {
        int iRetValue;
        // Busy means strictly between START and ENTERED, so both count as idle: a State equal to
        // START or ENTERED (or any later, closed state) returns false, while any state ordered
        // between them returns true.
        if ( // checking of not closed states.
            (State > eRDAuthorizationState.START) &&
            (State < eRDAuthorizationState.ENTERED)
            )
        {
            iRetValue = 1;
        }
        else
        {
            iRetValue = 0;
        }
        return (iRetValue != 0);
    }

    #endregion


    #region [.public internal method's.]

    /// <summary>
    /// Entry point for state notifications. Alignment {0,-14} left-pads each state name to 14
    /// characters so the log lines line up.
    /// </summary>
    public virtual void RaiseEvent(RDAuthorizationStateEventArgs A_0)
    {
        Logger.Info(" + StateChange(curr:{0,-14}, prev:{1,-14}, fail:{2})", A_0.CurrState, A_0.PrevState, CurrentFail);
        // The version numbers are logged only when leaving the login or registration start, where
        // the service checks the client's version, which is when they are relevant.
        if (
            (A_0.PrevState == eRDAuthorizationState.LOGIN_STARTING) ||
            (A_0.PrevState == eRDAuthorizationState.REGISTRATION_STARTING) 
           )
        {
            Logger.Info("   VersionRecommended:{0}, VersionRequired:{1}", VersionRecommended, VersionRequired);
        }
        // Subscribers receive this executor as the sender, after the log lines are written.
        raise_StateChange(this, A_0);
    }

    #endregion

    #region [.private property's.]

    /// <summary>
    /// Created lazily on first use. The post-increment hands each executor the current index and
    /// advances the shared counter: if Globals.iRdaLoggerIndex is 3, this executor logs with index
    /// 3 and the next one created gets 4.
    /// </summary>
    private xClientInterfaces.iLogger Logger
    {
        get
        {
            if (logger == null)
            {
                logger = eClientManager.GetLogManager().GetLogger(xClientInterfaces.eLogTypes.eLogRdAuthorization, Globals.iRdaLoggerIndex++);
            }
            return logger;
        }
    }

    #endregion


    #region [.private field's.]

    private System.EventHandler<RDAuthorizationStateEventArgs> stateChange;
    private eRDAccount rdAccount;
    private readonly global::MspHandler2 mspHandler = null;
    private readonly global::MspExecutor2 mspExecutor = null;
    private xClientInterfaces.iLogger logger = null;
    private bool isDisposed = false;

    #endregion

    #region .dispose pattern.

    /// <summary>
    /// The attribute lets this method observe corrupted-state exceptions raised by native calls,
    /// which .NET Framework otherwise does not deliver to managed code.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool A_0)
    {
        if (A_0)
        {
            try
            {
                Destroy();
            }
            finally
            {
                // The nested finally blocks make every release step run even if Destroy or an
                // earlier Dispose throws; the order is Destroy, then the executor, then the
                // handler.
                try
                {
                    mspExecutor.Dispose();
                }
                finally
                {
                    mspHandler.Dispose();
                }
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion
}

internal partial class eRDChangingPassword : iRDChangingExecutor, iListener<RDChangingPasswordEventArgs>
{
    #region [.public event's.]

    /// <summary>
    /// Same synchronized add and remove as the authorization executor's event.
    /// </summary>
    public virtual event System.EventHandler<RDChangingPasswordEventArgs> StateChange
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            stateChange = (System.EventHandler<RDChangingPasswordEventArgs>)System.Delegate.Combine(stateChange, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            stateChange = (System.EventHandler<RDChangingPasswordEventArgs>)System.Delegate.Remove(stateChange, value);
        }
    }

    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_StateChange(object value0, RDChangingPasswordEventArgs value1)
    {
        System.EventHandler<RDChangingPasswordEventArgs> eventHandler = stateChange;
        if (eventHandler != null)
        {
            eventHandler(value0, value1);
        }
    }

    #endregion


    #region [.public property's.]

    /// <summary>
    /// Read fresh through GetCurrentFail on every access, and typed with the authorization
    /// executor's fail enum.
    /// </summary>
    public virtual eRDAuthorizationExecutorFail CurrentFail
    {
        get
        {
            return GetCurrentFail();
        }
    }

    #endregion


    #region [.public method's.]

    /// <summary>
    /// Forwards the args straight to subscribers with no logging, unlike the other two executors.
    /// </summary>
    public virtual void RaiseEvent(RDChangingPasswordEventArgs args)
    {
        raise_StateChange(this, args);
    }

    #endregion


    #region [.private field's.]

    private System.EventHandler<RDChangingPasswordEventArgs> stateChange;
    private bool isDisposed = false;

    private readonly RdAccountHandle mspRdAccount = null;
    private readonly global::MspHandlerChangingPassword mspHandler = null;
    private readonly global::MspExecutorChangingPassword mspExecutor = null;

    #endregion


    #region .dispose pattern.

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool A_0)
    {
        if (A_0)
        {
            try
            {
                Destroy();
            }
            finally
            {
                try
                {
                    mspExecutor.Dispose();
                }
                finally
                {
                    // The account handle is released last, after the executor and handler, and the
                    // finally chain still reaches it if either of those Dispose calls throws.
                    try
                    {
                        mspHandler.Dispose();
                    }
                    finally
                    {
                        mspRdAccount.Dispose();
                    }
                }
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion
}

internal partial class eRDAddExecutor : iRDAAddExecutor, iListener<RDAddStateChangeEventArgs>
{
    #region [.public event's.]

    /// <summary>
    /// Synchronized on this instance, as with the other executors' events.
    /// </summary>
    public virtual event System.EventHandler<RDAddStateChangeEventArgs> AddingStateChange
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            addingStateChange_ = (System.EventHandler<RDAddStateChangeEventArgs>)System.Delegate.Combine(addingStateChange_, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            addingStateChange_ = (System.EventHandler<RDAddStateChangeEventArgs>)System.Delegate.Remove(addingStateChange_, value);
        }
    }

    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_AddingStateChange(object value0, RDAddStateChangeEventArgs value1)
    {
        System.EventHandler<RDAddStateChangeEventArgs> eventHandler = addingStateChange_;
        if (eventHandler != null)
        {
            eventHandler(value0, value1);
        }
    }

    #endregion


    #region [.public internal method's.]

    /// <summary>
    /// Prints the service id in quotes, as in {ServiceId:'abc', State:X, Result:Y}.
    /// </summary>
    public override string ToString()
    {
        return string.Format("{{ServiceId:'{0}', State:{1}, Result:{2}}}", ServiceId, State, Result);
    }

    #endregion


    #region [.public method's.]

    public virtual void RaiseEvent(RDAddStateChangeEventArgs A_0)
    {
        Logger.Info(" + RaiseStateChange(curr:{0,-14}, prev:{1,-14}, result:{2, -14})", A_0.CurrState, A_0.PrevState, Result);
        // The accounts collection is updated before subscribers are called, so any handler runs
        // after UpdateItems has completed.
        rdAccounts_.UpdateItems();
        raise_AddingStateChange(this, A_0);
    }

    #endregion


    #region [.private property's.]

    /// <summary>
    /// Same lazy pattern as the authorization logger, but it uses the log_rd_add type and its own
    /// counter, Globals.iRdAddLoggerIndex.
    /// </summary>
    private xClientInterfaces.iLogger Logger
    {
        get
        {
            if (logger_ == null)
            {
                logger_ = eClientManager.GetLogManager().GetLogger(xClientInterfaces.eLogTypes.eLogRDAddExecutor, Globals.iRdAddLoggerIndex++);
            }
            return logger_;
        }
    }

    #endregion


    #region [.private field's.]

    private System.EventHandler<RDAddStateChangeEventArgs> addingStateChange_;
    private string service_ = null;
    private eRDAccounts rdAccounts_ = null;
    private readonly global::AddExecutor addExecutor_ = null;
    private readonly global::AddHandler addHandler_ = null;
    private xClientInterfaces.iLogger logger_ = null;
    private bool isDisposed_ = false;

    #endregion


    #region .dispose pattern.

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool A_0)
    {
        if (A_0)
        {
            try
            {
                Destroy();
            }
            finally
            {
                // Here the handler is released before the executor, the reverse of the
                // authorization executor's order, and each step still runs if the previous one
                // throws.
                try
                {
                    addHandler_.Dispose();
                }
                finally
                {
                    addExecutor_.Dispose();
                }
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion
}

}

#pragma warning restore 1591
