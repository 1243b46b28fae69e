internal partial class Module1
{
    /// <summary>
    /// Has no managed body. MethodImplOptions.Unmanaged marks it as native code, PreserveSig keeps
    /// the signature as declared, and SuppressUnmanagedCodeSecurity skips the runtime security
    /// stack walk on each call. It takes an eEmail pointer and a std.hq target; GetEmailBase below
    /// shows that an eEmail pointer is reinterpreted as a std.hq pointer at the same address.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StoreEmailBase(xClientWithEmail.eEmail* email, std.hq* target);

    /// <summary>
    /// Move assignment for a two-slot shared handle. Slot 0 (offset 0) holds the object pointer and
    /// slot 1 (offset 4) holds the reference-count block, each stored as a 32-bit int. Both slots
    /// are copied into self, then _Right is zeroed, so the existing reference changes holder with
    /// no count change. _Right is left in the empty state that the Destroy methods skip. Nothing
    /// self held before is released here, so a non-empty self has to be released first. Returns
    /// self.
    /// </summary>
    internal unsafe static std.fv* MoveAssignAttachHandlerPtr(std.fv* self, std.fv* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }

    /// <summary>
    /// Performs the same move as MoveAssignAttachHandlerPtr, on the std.fu layout. Afterwards
    /// _Right has both slots zero and self owns the reference.
    /// </summary>
    internal unsafe static std.fu* MoveAssignDeliveryInfosHandlerPtr(std.fu* self, std.fu* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }

    /// <summary>
    /// Returns the pointer it was given, so a caller can pass the handle on unchanged. Nothing is
    /// copied and no count changes.
    /// </summary>
    internal unsafe static std.fu* ForwardDeliveryInfosHandlerPtr(std.fu* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves a std.px reference into a std.amw slot pair. Both 32-bit slots are copied, then the
    /// source is zeroed, so only self holds the reference and the count is unchanged.
    /// </summary>
    internal unsafe static void MoveConstructFromDeliveryInfosRef(std.amw* self, std.px* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// Identity pass-through for an attach-handler handle, with no count change.
    /// </summary>
    internal unsafe static std.fv* ForwardAttachHandlerPtr(std.fv* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Performs the same move as MoveConstructFromDeliveryInfosRef, with a std.pw source. The
    /// source ends with both slots zero.
    /// </summary>
    internal unsafe static void MoveConstructFromAttachRef(std.amw* self, std.pw* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// Writes the object pointer into slot 0 and the count block into slot 1, each truncated to 32
    /// bits. The count is not incremented, so the caller must already own the reference it hands
    /// over. Passing null for both yields the empty state.
    /// </summary>
    internal unsafe static void SetAttachHandlerPtr(std.fv* self, xClientWithEmailAPI.eDeliveryInfosAttachHandler* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }

    /// <summary>
    /// Performs the same two-slot store as SetAttachHandlerPtr, for the std.fs layout, with no
    /// count change.
    /// </summary>
    internal unsafe static void SetLoadHandlerPtr(std.fs* self, xClientWithEmailAPI.eLoadHandler* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }

    /// <summary>
    /// Performs the same two-slot store, for the std.ft layout.
    /// </summary>
    internal unsafe static void SetRecallHandlerPtr(std.ft* self, xClientWithEmailAPI.eRecallHandler* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }

    /// <summary>
    /// Performs the same two-slot store, for the std.fu layout.
    /// </summary>
    internal unsafe static void SetDeliveryInfosHandlerPtr(std.fu* self, xClientWithEmailAPI.eDeliveryInfosHandler* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }

    /// <summary>
    /// Returns the address it was given; the handler pointer stored there is neither read nor
    /// changed.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eRecallHandler** ForwardRecallHandler(xClientWithEmailAPI.eRecallHandler** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity pass-through, like ForwardRecallHandler.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eCryptomailHandler_LoaderSetRead** ForwardCryptomailLoaderSetRead(xClientWithEmailAPI.eCryptomailHandler_LoaderSetRead** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity pass-through; the load-handler pointer is not dereferenced.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eLoadHandler** ForwardLoadHandler(xClientWithEmailAPI.eLoadHandler** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity pass-through for a loader-interface pointer address.
    /// </summary>
    internal unsafe static xClientWithEmail.iCryptomailExecutor_Loader** ForwardCryptomailLoader(xClientWithEmail.iCryptomailExecutor_Loader** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity pass-through for an attach-handler pointer address.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eDeliveryInfosAttachHandler** ForwardAttachHandler(xClientWithEmailAPI.eDeliveryInfosAttachHandler** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity pass-through for a delivery-infos handler pointer address.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eDeliveryInfosHandler** ForwardDeliveryInfosHandler(xClientWithEmailAPI.eDeliveryInfosHandler** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the std.ft handle unchanged.
    /// </summary>
    internal unsafe static std.ft* ForwardRecallHandlerPtr(std.ft* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves a recall-handler reference. Self takes both slots of _Right, and _Right is zeroed so
    /// that destroying it later does not call ReleaseReference a second time on the same count
    /// block.
    /// </summary>
    internal unsafe static void MoveRecallHandlerRef(std.pv* self, std.pv* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// Returns the std.fs handle unchanged.
    /// </summary>
    internal unsafe static std.fs* ForwardLoadHandlerPtr(std.fs* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Performs the same move as MoveRecallHandlerRef, for load-handler references; the source ends
    /// empty.
    /// </summary>
    internal unsafe static void MoveLoadHandlerRef(std.pu* self, std.pu* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// Performs the same move, for attach-handler references.
    /// </summary>
    internal unsafe static void MoveAttachHandlerRef(std.pw* self, std.pw* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// Performs the same move, for delivery-infos references.
    /// </summary>
    internal unsafe static void MoveDeliveryInfosHandlerRef(std.px* self, std.px* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// Has an empty body, so calling it has no effect on the std.ank value.
    /// </summary>
    internal unsafe static void DestroyRefCountFirst(std.ank* self)
    {
    }

    /// <summary>
    /// Has an empty body, like DestroyRefCountFirst.
    /// </summary>
    internal unsafe static void DestroyRefCountSecond(std.anj* self)
    {
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void DestroyRefCountThird(std.ani* self)
    {
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void DestroyRefCountFourth(std.anh* self)
    {
    }

    /// <summary>
    /// Stores an existing pointer and its count block into a recall-handler reference without
    /// touching the count. This transfers one already-owned reference into self.
    /// </summary>
    internal unsafe static void SetRecallHandlerRef(std.pv* self, xClientWithEmailAPI.eRecallHandler* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        *(int*)self = (int)_Other_ptr;
        *(int*)((nint)self + 4) = (int)_Other_rep;
    }

    /// <summary>
    /// Performs the same uncounted two-slot store, for load-handler references.
    /// </summary>
    internal unsafe static void SetLoadHandlerRef(std.pu* self, xClientWithEmailAPI.eLoadHandler* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        *(int*)self = (int)_Other_ptr;
        *(int*)((nint)self + 4) = (int)_Other_rep;
    }

    /// <summary>
    /// Performs the same uncounted two-slot store, for attach-handler references.
    /// </summary>
    internal unsafe static void SetAttachHandlerRef(std.pw* self, xClientWithEmailAPI.eDeliveryInfosAttachHandler* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        *(int*)self = (int)_Other_ptr;
        *(int*)((nint)self + 4) = (int)_Other_rep;
    }

    /// <summary>
    /// Performs the same uncounted two-slot store, for delivery-infos references.
    /// </summary>
    internal unsafe static void SetDeliveryInfosHandlerRef(std.px* self, xClientWithEmailAPI.eDeliveryInfosHandler* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        *(int*)self = (int)_Other_ptr;
        *(int*)((nint)self + 4) = (int)_Other_rep;
    }

    /// <summary>
    /// Has an empty body, so both the handle and the handler are left unchanged.
    /// </summary>
    internal unsafe static void EnableSharedAttachHandler(std.fv* _This, xClientWithEmailAPI.eDeliveryInfosAttachHandler* _Ptr)
    {
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void EnableSharedLoadHandler(std.fs* _This, xClientWithEmailAPI.eLoadHandler* _Ptr)
    {
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void EnableSharedRecallHandler(std.ft* _This, xClientWithEmailAPI.eRecallHandler* _Ptr)
    {
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void EnableSharedDeliveryInfosHandler(std.fu* _This, xClientWithEmailAPI.eDeliveryInfosHandler* _Ptr)
    {
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void EnableSharedAttachHandlerTagged(std.fv* target, xClientWithEmailAPI.eDeliveryInfosAttachHandler* handler, std.ck tag)
    {
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void EnableSharedLoadHandlerTagged(std.fs* target, xClientWithEmailAPI.eLoadHandler* handler, std.ck tag)
    {
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void EnableSharedRecallHandlerTagged(std.ft* target, xClientWithEmailAPI.eRecallHandler* handler, std.ck tag)
    {
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void EnableSharedDeliveryInfosHandlerTagged(std.fu* target, xClientWithEmailAPI.eDeliveryInfosHandler* handler, std.ck tag)
    {
    }

    /// <summary>
    /// The handler keeps its listener root at offset 4. This call passes the listener to
    /// ResetChangeSettingsListener, which disposes a different listener already stored there before
    /// replacing it. The root's GCHandle must already exist (see CreateChangeSettingsListenerRoot),
    /// because Reset reads it before it writes.
    /// </summary>
    internal unsafe static void InitChangeSettingsHandler(xClientWithEmailAPI.eEAChangeSettingsHandler* self, xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> _listener)
    {
        ResetChangeSettingsListener((msclr.aoa*)((nint)self + 4), _listener);
    }

    /// <summary>
    /// Empties the root at offset 4 by setting the GCHandle's target to null. The handle stays
    /// allocated, and the previous listener is not disposed, unlike with
    /// ResetChangeSettingsListener.
    /// </summary>
    internal unsafe static void ReleaseChangeSettingsHandler(xClientWithEmailAPI.eEAChangeSettingsHandler* self)
    {
        msclr.aoa* listenerRoot = (msclr.aoa*)((nint)self + 4);
        GetChangeSettingsRootTarget((aod*)listenerRoot);
        SetChangeSettingsRootTarget((aod*)listenerRoot, null);
    }

    /// <summary>
    /// Forwards a state change to the managed listener held in the handler's root. When the root's
    /// target is null, it returns without building event arguments.
    /// </summary>
    internal unsafe static void OnChangeSettingsStateChanged(xClientWithEmailAPI.eEAChangeSettingsHandler* self, xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState stateCurrent, xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eState statePrev, xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth.eFailReason error)
    {
        // Reads the GCHandle slot at offset 8 of the handler; every lookup below goes through that
        // slot.
        xClientWithEmailAPI.eEAChangeSettingsHandler* listenerRoot = (xClientWithEmailAPI.eEAChangeSettingsHandler*)((nint)self + 8);
        int hasListener;
        if (GetChangeSettingsRootTarget((aod*)listenerRoot) == null)
        {
            hasListener = 0;
        }
        else
        {
            hasListener = 1;
        }
        // Double negation: the inner expression is 1 when hasListener is 0. Example: non-null
        // target gives hasListener 1, inner 0, test against 0 true, so the event is raised.
        if ((byte)((byte)hasListener == 0 ? 1 : 0) == 0)
        {
            // The listener is passed as the executor via an as-cast, so that argument is null when
            // the listener does not implement iEAChangeSettingsExecutor. statePrev and error each
            // go through fwf first.
            xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs args = new xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs((object)GetChangeSettingsRootTarget((aod*)listenerRoot) as xClientInterfaces.iEAChangeSettingsExecutor, fwf(statePrev), fwf(error));
            // Fetches the target from the handle again and raises the event on it with the
            // arguments built above.
            GetChangeSettingsRootTarget((aod*)listenerRoot).RaiseEvent(args);
        }
    }

    /// <summary>
    /// Detaches the listener: returns the current target and sets the root's target to null.
    /// Dispose is not called, so the caller takes over the returned object. Returns null when the
    /// root was already empty.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> ReleaseChangeSettingsListener(msclr.aoa* self)
    {
        xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> listener = GetChangeSettingsRootTarget((aod*)self);
        SetChangeSettingsRootTarget((aod*)self, null);
        return listener;
    }

    /// <summary>
    /// Returns true when the root's target is null; the result is marshalled as one byte (U1).
    /// Example: null target gives hasListener 0, inner 1, so true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsChangeSettingsListenerEmpty(msclr.aoa* self)
    {
        int hasListener;
        if (GetChangeSettingsRootTarget((aod*)self) == null)
        {
            hasListener = 0;
        }
        else
        {
            hasListener = 1;
        }
        return (byte)((byte)hasListener == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the stored listener without changing ownership; returns null when empty.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> GetChangeSettingsListener(msclr.aoa* self)
    {
        return GetChangeSettingsRootTarget((aod*)self);
    }

    /// <summary>
    /// Performs the same lookup as GetChangeSettingsListener.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> DerefChangeSettingsListener(msclr.aoa* self)
    {
        return GetChangeSettingsRootTarget((aod*)self);
    }

    /// <summary>
    /// Assigns through ResetChangeSettingsListener. A different old listener is disposed if it is
    /// IDisposable; assigning the listener already stored does nothing. Returns self.
    /// </summary>
    internal unsafe static msclr.aoa* AssignChangeSettingsListener(msclr.aoa* self, xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> _right)
    {
        ResetChangeSettingsListener(self, _right);
        return self;
    }

    /// <summary>
    /// Allocates a normal (strong) GCHandle for the listener and stores its value, cut to 32 bits,
    /// in slot 0. The listener stays reachable until FreeChangeSettingsRoot frees the handle. A
    /// null listener still gets a handle, with a null target. This must run before any Get, Set or
    /// Reset on the root, since those convert slot 0 back into a GCHandle.
    /// </summary>
    internal unsafe static msclr.aoa* CreateChangeSettingsListenerRoot(msclr.aoa* self, xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> _ptr)
    {
        System.IntPtr handle = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)_ptr);
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Releases the reference held through the count block at offset 4. A zero block marks an empty
    /// handle (left by an Init method or a move) and is skipped. Slot 0 is not read.
    /// </summary>
    internal unsafe static void DestroyChangeSettingsHandlerPtr(std.anu* self)
    {
        uint counter = (uint)(*(int*)((nint)self + 4));
        if (counter != 0u)
        {
            ReleaseReference(counter);
        }
    }

    /// <summary>
    /// Performs the same release as DestroyChangeSettingsHandlerPtr, on the std.anv layout.
    /// </summary>
    internal unsafe static void DestroyChangeSettingsHandlerWeakPtr(std.anv* self)
    {
        uint counter = (uint)(*(int*)((nint)self + 4));
        if (counter != 0u)
        {
            ReleaseReference(counter);
        }
    }

    /// <summary>
    /// Puts the reference in the empty state: both slots zero, so a later destroy releases nothing
    /// and GetChangeSettingsHandler returns null.
    /// </summary>
    internal unsafe static std.aob* InitChangeSettingsHandlerRef(std.aob* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Releases the reference as DestroyChangeSettingsHandlerPtr does, then frees the 8 bytes at
    /// self if bit 0 of flags is set. Other bits are ignored. Example: flags 1 gives release then
    /// delete(self, 8); flags 0 gives release only. The returned address must not be dereferenced
    /// after a free.
    /// </summary>
    internal unsafe static void* DeleteChangeSettingsHandlerPtr(std.anu* self, uint flags)
    {
        uint counter = (uint)(*(int*)((nint)self + 4));
        if (counter != 0u)
        {
            ReleaseReference(counter);
        }
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 8u);
        }
        return self;
    }

    /// <summary>
    /// Performs the same release-then-optional-free sequence as DeleteChangeSettingsHandlerPtr, for
    /// std.ant. The size 8 matches the two 32-bit slots.
    /// </summary>
    internal unsafe static void* DeleteChangeSettingsExecutorPtr(std.ant* self, uint flags)
    {
        uint counter = (uint)(*(int*)((nint)self + 4));
        if (counter != 0u)
        {
            ReleaseReference(counter);
        }
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 8u);
        }
        return self;
    }

    /// <summary>
    /// Reads slot 0 as the raw executor pointer without touching the count; returns null for an
    /// empty reference.
    /// </summary>
    internal unsafe static xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth* GetChangeSettingsExecutor(std.aoc* self)
    {
        return (xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth*)*(int*)self;
    }

    /// <summary>
    /// Releases through the count block at offset 4 when it is non-zero.
    /// </summary>
    internal unsafe static void DestroyChangeSettingsHandlerRef(std.aob* self)
    {
        uint counter = (uint)(*(int*)((nint)self + 4));
        if (counter != 0u)
        {
            ReleaseReference(counter);
        }
    }

    /// <summary>
    /// Returns the raw handler pointer from slot 0; returns null when empty.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eEAChangeSettingsHandler* GetChangeSettingsHandler(std.aob* self)
    {
        return (xClientWithEmailAPI.eEAChangeSettingsHandler*)*(int*)self;
    }

    /// <summary>
    /// Converts the 32-bit value in slot 0 back into a GCHandle and returns its target cast to the
    /// listener interface. A null target returns null. A zero slot, as left by
    /// FreeChangeSettingsRoot, makes the conversion throw InvalidOperationException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> GetChangeSettingsRootTarget(aod* self)
    {
        nint pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs>)handle.Target;
    }

    /// <summary>
    /// Changes which object the existing GCHandle refers to; slot 0 keeps the same handle value.
    /// The old target is neither disposed nor returned. A zero slot throws, as in
    /// GetChangeSettingsRootTarget.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical]
    internal unsafe static aod* SetChangeSettingsRootTarget(aod* self, xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> listener)
    {
        nint pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = (object)listener;
        return self;
    }

    /// <summary>
    /// Frees the GCHandle and zeros slot 0. A second call finds the zero slot, so the conversion
    /// throws instead of freeing again.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical]
    internal unsafe static void FreeChangeSettingsRoot(aod* self)
    {
        nint pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Performs the same allocation as CreateChangeSettingsListenerRoot, addressed through the aod
    /// layout.
    /// </summary>
    internal unsafe static aod* AllocChangeSettingsRoot(aod* self, xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> listener)
    {
        System.IntPtr handle = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)listener);
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Is the inverse of IsChangeSettingsListenerEmpty: true when the target is non-null,
    /// marshalled as one byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool HasChangeSettingsListener(msclr.aoa* self)
    {
        int hasListener;
        if (GetChangeSettingsRootTarget((aod*)self) == null)
        {
            hasListener = 0;
        }
        else
        {
            hasListener = 1;
        }
        return (byte)hasListener != 0;
    }

    /// <summary>
    /// Behaves the same as AssignChangeSettingsListener: replace via Reset, return self.
    /// </summary>
    internal unsafe static msclr.aoa* AssignChangeSettingsListenerFrom(msclr.aoa* self, xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> _right)
    {
        ResetChangeSettingsListener(self, _right);
        return self;
    }

    /// <summary>
    /// Tests only the object pointer in slot 0; the count block is ignored. Example: slot 0 = 0
    /// gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool HasChangeSettingsHandlerPtr(std.anu* self)
    {
        int hasValue;
        if (*(int*)self == 0)
        {
            hasValue = 0;
        }
        else
        {
            hasValue = 1;
        }
        return (byte)hasValue != 0;
    }

    /// <summary>
    /// Sets the empty state for a handler pointer: both slots zero.
    /// </summary>
    internal unsafe static std.anu* InitChangeSettingsHandlerPtr(std.anu* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Releases through offset 4 when it is non-zero, like the other Destroy methods.
    /// </summary>
    internal unsafe static void DestroyChangeSettingsHandlerWeakRef(std.aoe* self)
    {
        uint counter = (uint)(*(int*)((nint)self + 4));
        if (counter != 0u)
        {
            ReleaseReference(counter);
        }
    }

    /// <summary>
    /// Behaves like HasChangeSettingsHandlerPtr, for the executor layout.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool HasChangeSettingsExecutorPtr(std.ant* self)
    {
        int hasValue;
        if (*(int*)self == 0)
        {
            hasValue = 0;
        }
        else
        {
            hasValue = 1;
        }
        return (byte)hasValue != 0;
    }

    /// <summary>
    /// Releases the executor's count block when it is non-zero; an empty handle is skipped.
    /// </summary>
    internal unsafe static void DestroyChangeSettingsExecutorPtr(std.ant* self)
    {
        uint counter = (uint)(*(int*)((nint)self + 4));
        if (counter != 0u)
        {
            ReleaseReference(counter);
        }
    }

    /// <summary>
    /// Sets the empty state for an executor pointer.
    /// </summary>
    internal unsafe static std.ant* InitChangeSettingsExecutorPtr(std.ant* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Sets the empty state for an executor reference.
    /// </summary>
    internal unsafe static std.aoc* InitChangeSettingsExecutorRef(std.aoc* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Releases through offset 4 when it is non-zero.
    /// </summary>
    internal unsafe static void DestroyChangeSettingsExecutorRef(std.aoc* self)
    {
        uint counter = (uint)(*(int*)((nint)self + 4));
        if (counter != 0u)
        {
            ReleaseReference(counter);
        }
    }

    /// <summary>
    /// Replaces the root's listener. If the new listener is the same object as the current one
    /// (compared as object references), nothing happens, so an assigned listener is never disposed
    /// while it stays assigned. Otherwise the old listener, when non-null and IDisposable, is
    /// disposed before the new one is stored. Example: current A, new B disposes A and stores B;
    /// current A, new null disposes A and empties the root; current null, new B only stores B.
    /// </summary>
    internal unsafe static void ResetChangeSettingsListener(msclr.aoa* self, xClientWithEmailAPI.iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> _new_ptr)
    {
        if ((object)GetChangeSettingsRootTarget((aod*)self) != (object)_new_ptr)
        {
            int hasListener;
            if (GetChangeSettingsRootTarget((aod*)self) == null)
            {
                hasListener = 0;
            }
            else
            {
                hasListener = 1;
            }
            if ((byte)hasListener != 0)
            {
                // The as-cast yields null for listeners that do not implement IDisposable; those
                // are replaced without any call.
                System.IDisposable disposable = (object)GetChangeSettingsRootTarget((aod*)self) as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            // Reuses the existing GCHandle rather than allocating one, so the root must already
            // have a handle.
            SetChangeSettingsRootTarget((aod*)self, _new_ptr);
        }
    }

    /// <summary>
    /// Exchanges both slots between two handles. Counts are unchanged because each reference only
    /// changes holder.
    /// </summary>
    internal unsafe static void SwapChangeSettingsHandlerPtr(std.anu* self, std.anu* _Other)
    {
        std._Ref_count_base* _TmpRep;
        xClientWithEmailAPI.eEAChangeSettingsHandler* _Tmp = (xClientWithEmailAPI.eEAChangeSettingsHandler*)*(int*)self;
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)_Tmp;
        _TmpRep = (std._Ref_count_base*)*(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
        *(int*)((nint)_Other + 4) = (int)_TmpRep;
    }

    /// <summary>
    /// Performs the same two-slot exchange, for executor pointers.
    /// </summary>
    internal unsafe static void SwapChangeSettingsExecutorPtr(std.ant* self, std.ant* _Other)
    {
        std._Ref_count_base* _TmpRep;
        xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth* _Tmp = (xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth*)*(int*)self;
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)_Tmp;
        _TmpRep = (std._Ref_count_base*)*(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
        *(int*)((nint)_Other + 4) = (int)_TmpRep;
    }

    /// <summary>
    /// Performs the same two-slot exchange, for executor references.
    /// </summary>
    internal unsafe static void SwapChangeSettingsExecutorRef(std.aoc* self, std.aoc* _Right)
    {
        std._Ref_count_base* _TmpRep;
        xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth* _Tmp = (xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth*)*(int*)self;
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)_Tmp;
        _TmpRep = (std._Ref_count_base*)*(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = (int)_TmpRep;
    }

    /// <summary>
    /// Performs the same two-slot exchange, for handler references.
    /// </summary>
    internal unsafe static void SwapChangeSettingsHandlerRef(std.aob* self, std.aob* _Right)
    {
        std._Ref_count_base* _TmpRep;
        xClientWithEmailAPI.eEAChangeSettingsHandler* _Tmp = (xClientWithEmailAPI.eEAChangeSettingsHandler*)*(int*)self;
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)_Tmp;
        _TmpRep = (std._Ref_count_base*)*(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = (int)_TmpRep;
    }

    /// <summary>
    /// Swaps the raw pointers only; no count block is involved.
    /// </summary>
    internal unsafe static void SwapChangeSettingsExecutor(xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth** _Left, xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth** _Right)
    {
        xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth* _Tmp = (xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)_Tmp;
    }

    /// <summary>
    /// Swaps the raw handler pointers only.
    /// </summary>
    internal unsafe static void SwapChangeSettingsHandler(xClientWithEmailAPI.eEAChangeSettingsHandler** _Left, xClientWithEmailAPI.eEAChangeSettingsHandler** _Right)
    {
        xClientWithEmailAPI.eEAChangeSettingsHandler* _Tmp = (xClientWithEmailAPI.eEAChangeSettingsHandler*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)_Tmp;
    }

    /// <summary>
    /// Sets the empty state for the weak reference: both slots zero.
    /// </summary>
    internal unsafe static std.aoe* InitChangeSettingsHandlerWeakRef(std.aoe* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Returns self + 12, where the handler sits inside the std.aof block. No memory is read.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eEAChangeSettingsHandler* GetChangeSettingsHandlerStorage(std.aof* self)
    {
        return (xClientWithEmailAPI.eEAChangeSettingsHandler*)((nint)self + 12);
    }

    /// <summary>
    /// Performs the same move assignment as MoveAssignAttachHandlerPtr, for change-settings handler
    /// pointers.
    /// </summary>
    internal unsafe static std.anu* MoveAssignChangeSettingsHandlerPtr(std.anu* self, std.anu* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }

    /// <summary>
    /// Performs an uncounted two-slot store; the caller hands over a reference it already owns.
    /// </summary>
    internal unsafe static void SetChangeSettingsHandlerPtr(std.anu* self, xClientWithEmailAPI.eEAChangeSettingsHandler* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }

    /// <summary>
    /// Identity pass-through.
    /// </summary>
    internal unsafe static xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth** ForwardChangeSettingsExecutor(xClientWithEmail.iEAExecutor_ChangeSettingsSimpleAuth** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity pass-through.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eEAChangeSettingsHandler** ForwardChangeSettingsHandler(xClientWithEmailAPI.eEAChangeSettingsHandler** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity pass-through.
    /// </summary>
    internal unsafe static std.anu* ForwardChangeSettingsHandlerPtr(std.anu* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves both slots into self and zeros _Right, so the reference is released only once.
    /// </summary>
    internal unsafe static void MoveChangeSettingsHandlerRef(std.aob* self, std.aob* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void DestroyChangeSettingsRefCount(std.aof* self)
    {
    }

    /// <summary>
    /// Performs an uncounted two-slot store into a handler reference.
    /// </summary>
    internal unsafe static void SetChangeSettingsHandlerRef(std.aob* self, xClientWithEmailAPI.eEAChangeSettingsHandler* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        *(int*)self = (int)_Other_ptr;
        *(int*)((nint)self + 4) = (int)_Other_rep;
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void EnableSharedChangeSettingsHandler(std.anu* _This, xClientWithEmailAPI.eEAChangeSettingsHandler* _Ptr)
    {
    }

    /// <summary>
    /// Has an empty body; no effect.
    /// </summary>
    internal unsafe static void EnableSharedChangeSettingsHandlerTagged(std.anu* target, xClientWithEmailAPI.eEAChangeSettingsHandler* handler, std.ck tag)
    {
    }

    /// <summary>
    /// Reinterprets the email pointer as a std.hq pointer at the same address, so that part begins
    /// at offset 0 of eEmail. Nothing is read.
    /// </summary>
    internal unsafe static std.hq* GetEmailBase(xClientWithEmail.eEmail* email)
    {
        return (std.hq*)email;
    }

    /// <summary>
    /// Passes the listener to fqb, using the root at offset 4 of the connection-state handler. This
    /// is the same offset the change-settings Init uses.
    /// </summary>
    internal unsafe static void InitConnectionStateHandler(xClientWithEmailAPI.eEAConnectionStateHandler* self, xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs> _listener)
    {
        fqb((msclr.aos*)((nint)self + 4), _listener);
    }

    /// <summary>
    /// Follows the two steps of ReleaseChangeSettingsHandler, using fpg and fph on the aow view of
    /// the root at offset 4.
    /// </summary>
    internal unsafe static void ReleaseConnectionStateHandler(xClientWithEmailAPI.eEAConnectionStateHandler* self)
    {
        msclr.aos* listenerRoot = (msclr.aos*)((nint)self + 4);
        fpg((aow*)listenerRoot);
        fph((aow*)listenerRoot, null);
    }

    /// <summary>
    /// Passes the listener to fqa, using the root at offset 4 of the address-cache handler.
    /// </summary>
    internal unsafe static void InitAddressCacheChangeHandler(xClientWithEmailAPI.eAddressCacheChangeHandler* self, xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs> _listener)
    {
        fqa((msclr.aor*)((nint)self + 4), _listener);
    }

    /// <summary>
    /// Follows the same two steps as the other Release methods, using foz and fpa on the root at
    /// offset 4.
    /// </summary>
    internal unsafe static void ReleaseAddressCacheChangeHandler(xClientWithEmailAPI.eAddressCacheChangeHandler* self)
    {
        msclr.aor* listenerRoot = (msclr.aor*)((nint)self + 4);
        foz((aov*)listenerRoot);
        fpa((aov*)listenerRoot, null);
    }

    /// <summary>
    /// Passes the listener to fpz, using the root at offset 4 of the accounts-refresh handler.
    /// </summary>
    internal unsafe static void InitAccountsRefreshHandler(xClientWithEmailAPI.eRDAccountsRefreshHandler* self, xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> _listener)
    {
        fpz((msclr.aoq*)((nint)self + 4), _listener);
    }

    /// <summary>
    /// Sets the target of the root at offset 4 to null. The handle stays allocated and the old
    /// listener is not disposed.
    /// </summary>
    internal unsafe static void ReleaseAccountsRefreshHandler(xClientWithEmailAPI.eRDAccountsRefreshHandler* self)
    {
        msclr.aoq* listenerRoot = (msclr.aoq*)((nint)self + 4);
        GetAccountsRefreshRootTarget((aou*)listenerRoot);
        SetAccountsRefreshRootTarget((aou*)listenerRoot, null);
    }

    /// <summary>
    /// Raises the refreshed event on the listener found through the root at offset 8. When that
    /// target is null, nothing is built or raised.
    /// </summary>
    internal unsafe static void OnAccountsRefreshed(xClientWithEmailAPI.eRDAccountsRefreshHandler* self, xClientWithEmail.eEmail* _email)
    {
        xClientWithEmailAPI.eRDAccountsRefreshHandler* listenerRoot = (xClientWithEmailAPI.eRDAccountsRefreshHandler*)((nint)self + 8);
        int hasListener;
        if (GetAccountsRefreshRootTarget((aou*)listenerRoot) == null)
        {
            hasListener = 0;
        }
        else
        {
            hasListener = 1;
        }
        // Runs only when a listener exists; this is the same double negation as in
        // OnChangeSettingsStateChanged.
        if ((byte)((byte)hasListener == 0 ? 1 : 0) == 0)
        {
            xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> listener = GetAccountsRefreshRootTarget((aou*)listenerRoot);
            // The arguments come from the parameterless constructor, so they carry no data.
            xClientWithEmailAPI.RDAccountsRefreshedEventArgs args = new xClientWithEmailAPI.RDAccountsRefreshedEventArgs();
            listener.RaiseEvent(args);
        }
    }

    /// <summary>
    /// Detaches the listener: returns the current target, then clears it without calling Dispose.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> ReleaseAccountsRefreshListener(msclr.aoq* self)
    {
        xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> listener = GetAccountsRefreshRootTarget((aou*)self);
        SetAccountsRefreshRootTarget((aou*)self, null);
        return listener;
    }

    /// <summary>
    /// Returns true when the accounts-refresh root's target is null; the result is marshalled as
    /// one byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsAccountsRefreshListenerEmpty(msclr.aoq* self)
    {
        int hasListener;
        if (GetAccountsRefreshRootTarget((aou*)self) == null)
        {
            hasListener = 0;
        }
        else
        {
            hasListener = 1;
        }
        return (byte)((byte)hasListener == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the stored listener, or null when empty.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> GetAccountsRefreshListener(msclr.aoq* self)
    {
        return GetAccountsRefreshRootTarget((aou*)self);
    }

    /// <summary>
    /// Assigns through fpz and returns self.
    /// </summary>
    internal unsafe static msclr.aoq* AssignAccountsRefreshListener(msclr.aoq* self, xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> _right)
    {
        fpz(self, _right);
        return self;
    }

    /// <summary>
    /// Allocates a strong GCHandle for the listener and stores it in slot 0, cut to 32 bits. It
    /// must exist before the root-target calls convert that slot.
    /// </summary>
    internal unsafe static msclr.aoq* CreateAccountsRefreshListenerRoot(msclr.aoq* self, xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> _ptr)
    {
        System.IntPtr handle = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)_ptr);
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Takes what foz returns for the root, then passes null to fpa, and returns the value it took.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs> ReleaseAddressCacheListener(msclr.aor* self)
    {
        xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs> listener = foz((aov*)self);
        fpa((aov*)self, null);
        return listener;
    }

    /// <summary>
    /// Returns true when foz yields null for the root.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsAddressCacheListenerEmpty(msclr.aor* self)
    {
        int hasListener;
        if (foz((aov*)self) == null)
        {
            hasListener = 0;
        }
        else
        {
            hasListener = 1;
        }
        return (byte)((byte)hasListener == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns what foz yields for the root.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs> GetAddressCacheListener(msclr.aor* self)
    {
        return foz((aov*)self);
    }

    /// <summary>
    /// Assigns through fqa and returns self.
    /// </summary>
    internal unsafe static msclr.aor* AssignAddressCacheListener(msclr.aor* self, xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs> _right)
    {
        fqa(self, _right);
        return self;
    }

    /// <summary>
    /// Performs the same strong GCHandle allocation as CreateAccountsRefreshListenerRoot.
    /// </summary>
    internal unsafe static msclr.aor* CreateAddressCacheListenerRoot(msclr.aor* self, xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs> _ptr)
    {
        System.IntPtr handle = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)_ptr);
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Takes what fpg returns, then passes null to fph, and returns the value it took.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs> ReleaseConnectionStateListener(msclr.aos* self)
    {
        xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs> listener = fpg((aow*)self);
        fph((aow*)self, null);
        return listener;
    }

    /// <summary>
    /// Returns true when fpg yields null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsConnectionStateListenerEmpty(msclr.aos* self)
    {
        int hasListener;
        if (fpg((aow*)self) == null)
        {
            hasListener = 0;
        }
        else
        {
            hasListener = 1;
        }
        return (byte)((byte)hasListener == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns what fpg yields for the root.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs> GetConnectionStateListener(msclr.aos* self)
    {
        return fpg((aow*)self);
    }

    /// <summary>
    /// Assigns through fqb and returns self.
    /// </summary>
    internal unsafe static msclr.aos* AssignConnectionStateListener(msclr.aos* self, xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs> _right)
    {
        fqb(self, _right);
        return self;
    }

    /// <summary>
    /// Performs the same strong GCHandle allocation, for the connection-state root.
    /// </summary>
    internal unsafe static msclr.aos* CreateConnectionStateListenerRoot(msclr.aos* self, xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs> _ptr)
    {
        System.IntPtr handle = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)_ptr);
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Releases through offset 4 when it is non-zero; empty handles are skipped.
    /// </summary>
    internal unsafe static void DestroyListenerHandlerPtr(std.aop* self)
    {
        uint counter = (uint)(*(int*)((nint)self + 4));
        if (counter != 0u)
        {
            ReleaseReference(counter);
        }
    }

    /// <summary>
    /// Releases the reference, then frees 8 bytes at self when flags bit 0 is set. The same address
    /// is returned either way.
    /// </summary>
    internal unsafe static void* DeleteListenerHandlerPtr(std.aoj* self, uint flags)
    {
        uint counter = (uint)(*(int*)((nint)self + 4));
        if (counter != 0u)
        {
            ReleaseReference(counter);
        }
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 8u);
        }
        return self;
    }

    /// <summary>
    /// Sets the empty state: both slots zero.
    /// </summary>
    internal unsafe static std.aot* InitListenerHandlerRef(std.aot* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Sets the empty state: both slots zero.
    /// </summary>
    internal unsafe static std.amd* InitAddressCacheHandlerPtr(std.amd* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Sets the empty state: both slots zero.
    /// </summary>
    internal unsafe static std.amb* InitHandlerPtr(std.amb* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Returns slot 0 as the raw handler pointer.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eEAConnectionStateHandler* GetConnectionStateHandler(std.ame* self)
    {
        return (xClientWithEmailAPI.eEAConnectionStateHandler*)*(int*)self;
    }

    /// <summary>
    /// Releases through offset 4 when it is non-zero.
    /// </summary>
    internal unsafe static void DestroyListenerHandlerRef(std.aot* self)
    {
        uint counter = (uint)(*(int*)((nint)self + 4));
        if (counter != 0u)
        {
            ReleaseReference(counter);
        }
    }

    /// <summary>
    /// Returns slot 0 as the raw handler pointer; returns null when empty.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eRDAccountsRefreshHandler* GetAccountsRefreshHandler(std.amc* self)
    {
        return (xClientWithEmailAPI.eRDAccountsRefreshHandler*)*(int*)self;
    }

    /// <summary>
    /// Returns slot 0 as the raw handler pointer; returns null when empty.
    /// </summary>
    internal unsafe static xClientWithEmailAPI.eAddressCacheChangeHandler* GetAddressCacheChangeHandler(std.amd* self)
    {
        return (xClientWithEmailAPI.eAddressCacheChangeHandler*)*(int*)self;
    }

    /// <summary>
    /// Converts slot 0 back into a GCHandle and returns its target as the listener. A zero slot
    /// throws InvalidOperationException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> GetAccountsRefreshRootTarget(aou* self)
    {
        nint pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs>)handle.Target;
    }

    /// <summary>
    /// Changes the existing handle's target in place. The previous target is not disposed.
    /// </summary>
    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough]
    internal unsafe static aou* SetAccountsRefreshRootTarget(aou* self, xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> listener)
    {
        nint pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = (object)listener;
        return self;
    }

    /// <summary>
    /// Frees the handle and zeros slot 0. A later Get or Set on this root throws, and so does a
    /// second Free.
    /// </summary>
    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void FreeAccountsRefreshRoot(aou* self)
    {
        nint pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(int*)self = 0;
    }
}
