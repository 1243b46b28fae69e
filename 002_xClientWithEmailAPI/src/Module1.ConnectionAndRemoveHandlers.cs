/*
 * Manages two kinds of raw memory used by the email client handlers: four-byte roots that hold a
 * GCHandle to a managed iListener, and eight-byte pairs made of an object pointer at offset 0 and
 * a std._Ref_count_base pointer at offset 4. A root's life runs InitRoot first, which allocates
 * the handle, then GetTarget, SetTarget and ResetRoot while it is live, and FreeRoot last, which
 * frees the handle and zeroes the slot. The msclr-typed roots are the same memory cast to the
 * matching handle-slot type, so the same accessors serve both views. The pair helpers initialise,
 * swap, move and overwrite both slots by plain copies and never change a reference count. A remove
 * handler holds an EARemoveComplete listener root inside itself and raises that listener's event,
 * and a small iterator walks eight-byte pair elements between a vector's first and last slots.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1 {
    /// <summary>
    /// Allocates a normal GCHandle, which keeps the listener reachable until FreeRoot, and writes
    /// the handle value into the root's first four bytes. This must run before any GetTarget,
    /// SetTarget or ResetRoot on the same root. A null listener is accepted, and the root then
    /// reports not set. The root is returned so that the call can be chained.
    /// </summary>
    internal static unsafe aou* InitRoot(aou* root, xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> listener) {
        // The handle's IntPtr value is narrowed to int on the next line because the slot is four
        // bytes wide.
        var handle = ((IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(listener));
        (*((System.Int32*)root)) = ((int)handle);
        return root;
    }
    /// <summary>
    /// Views the same memory as an aou root and reports true when fot yields a non-null object for
    /// it.
    /// </summary>
    internal static unsafe bool IsSet(msclr.aoq* root) {
        int isSet;
        if (((System.Object)(fot(((aou*)root))) == null)) {
            isSet = 0;
        } else {
            isSet = 1;
        }
        // The 0 or 1 flag goes through byte to bool, so 1 gives true and 0 gives false.
        return (((byte)(isSet)) != 0);
    }
    /// <summary>
    /// Routes through ResetRoot, so a different old listener that implements IDisposable is
    /// disposed before the new one is stored. The root is returned so that the call can be chained.
    /// </summary>
    internal static unsafe msclr.aoq* AssignRoot(msclr.aoq* root, xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> right) {
        ResetRoot(root, (right));
        return root;
    }
    [SecuritySafeCritical]
    internal static unsafe xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs> GetTarget(aov* root) {
        var pointer = new IntPtr(*((System.Int32*)root));
        var handle = ((System.Runtime.InteropServices.GCHandle)pointer);
        return (xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs>)handle.Target;
    }
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe aov* SetTarget(aov* root, xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs> listener) {
        var pointer = new IntPtr(*((System.Int32*)root));
        var handle = ((System.Runtime.InteropServices.GCHandle)pointer);
        handle.Target = listener;
        return root;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeRoot(aov* root) {
        var pointer = new IntPtr(*((System.Int32*)root));
        var handle = ((System.Runtime.InteropServices.GCHandle)pointer);
        // The handle must be freed before the slot is zeroed, because its value is read from that
        // slot.
        handle.Free();
        (*((System.Int32*)root)) = 0;
    }
    /// <summary>
    /// Works the same way as the aou InitRoot, but for an address-cache-change listener.
    /// </summary>
    internal static unsafe aov* InitRoot(aov* root, xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs> listener) {
        var handle = ((IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(listener));
        (*((System.Int32*)root)) = ((int)handle);
        return root;
    }
    /// <summary>
    /// Returns true when the aov view of this root holds a non-null listener.
    /// </summary>
    internal static unsafe bool IsSet(msclr.aor* root) {
        int isSet;
        if (((System.Object)(GetTarget(((aov*)root))) == null)) {
            isSet = 0;
        } else {
            isSet = 1;
        }
        return (((byte)(isSet)) != 0);
    }
    /// <summary>
    /// Delegates to ResetRoot, so an old IDisposable listener is disposed unless it is the same
    /// object as right.
    /// </summary>
    internal static unsafe msclr.aor* AssignRoot(msclr.aor* root, xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs> right) {
        ResetRoot(root, (right));
        return root;
    }
    /// <summary>
    /// Returns the account pointer from the pair's first slot without touching the reference slot
    /// at offset 4.
    /// </summary>
    internal static unsafe xClientWithEmail.iEmailAccount* GetAccount(std.amb* pointer) {
        return (*((xClientWithEmail.iEmailAccount**)pointer));
    }
    [SecuritySafeCritical]
    internal static unsafe xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs> GetTarget(aow* root) {
        var pointer = new IntPtr(*((System.Int32*)root));
        var handle = ((System.Runtime.InteropServices.GCHandle)pointer);
        return (xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs>)handle.Target;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe aow* SetTarget(aow* root, xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs> listener) {
        var pointer = new IntPtr(*((System.Int32*)root));
        var handle = ((System.Runtime.InteropServices.GCHandle)pointer);
        handle.Target = listener;
        return root;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeRoot(aow* root) {
        var pointer = new IntPtr(*((System.Int32*)root));
        var handle = ((System.Runtime.InteropServices.GCHandle)pointer);
        handle.Free();
        (*((System.Int32*)root)) = 0;
    }
    /// <summary>
    /// Allocates a GCHandle for a connection-state listener and stores its value as the root's
    /// four-byte slot.
    /// </summary>
    internal static unsafe aow* InitRoot(aow* root, xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs> listener) {
        var handle = ((IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(listener));
        (*((System.Int32*)root)) = ((int)handle);
        return root;
    }
    /// <summary>
    /// Returns true when the aow view of this root holds a non-null listener.
    /// </summary>
    internal static unsafe bool IsSet(msclr.aos* root) {
        int isSet;
        if (((System.Object)(GetTarget(((aow*)root))) == null)) {
            isSet = 0;
        } else {
            isSet = 1;
        }
        return (((byte)(isSet)) != 0);
    }
    /// <summary>
    /// Goes through ResetRoot, so replacing a listener disposes the old one when it implements
    /// IDisposable.
    /// </summary>
    internal static unsafe msclr.aos* AssignRoot(msclr.aos* root, xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs> right) {
        ResetRoot(root, (right));
        return root;
    }
    /// <summary>
    /// Reads the pair's second slot, at offset 4, as an unsigned value and hands it to the uint
    /// overload only when it is nonzero. An empty pair, where that slot is 0, therefore makes no
    /// call.
    /// </summary>
    internal static unsafe void ReleaseReference(std.aoj* pointer) {
        var refCount = (((System.UInt32)((*((System.Int32*)((byte*)pointer + 4))))));
        if ((refCount != 0)) {
            ReleaseReference(refCount);
        }
    }
    /// <summary>
    /// Only the first slot is checked. A pair that has a reference slot but a zero object pointer
    /// still reports false.
    /// </summary>
    internal static unsafe bool HasPointer(std.alr* pointer) {
        int hasPointer;
        if (((*((System.Int32*)pointer)) == 0)) {
            hasPointer = 0;
        } else {
            hasPointer = 1;
        }
        return (((byte)(hasPointer)) != 0);
    }
    /// <summary>
    /// Zeroes both slots of raw memory without releasing what they held, so HasPointer returns
    /// false afterwards. Use it only on fresh or already-released memory.
    /// </summary>
    internal static unsafe std.alr* InitEmpty(std.alr* pointer) {
        (*((System.Int32*)pointer)) = 0;
        (*((System.Int32*)((byte*)pointer + 4))) = 0;
        return pointer;
    }
    /// <summary>
    /// Returns true when the first slot is nonzero; the slot at offset 4 is ignored.
    /// </summary>
    internal static unsafe bool HasPointer(std.alq* pointer) {
        int hasPointer;
        if (((*((System.Int32*)pointer)) == 0)) {
            hasPointer = 0;
        } else {
            hasPointer = 1;
        }
        return (((byte)(hasPointer)) != 0);
    }
    /// <summary>
    /// Writes zero into both four-byte slots, which leaves an empty pair.
    /// </summary>
    internal static unsafe std.alq* InitEmpty(std.alq* pointer) {
        (*((System.Int32*)pointer)) = 0;
        (*((System.Int32*)((byte*)pointer + 4))) = 0;
        return pointer;
    }
    /// <summary>
    /// Returns true when the first slot is nonzero; the slot at offset 4 is ignored.
    /// </summary>
    internal static unsafe bool HasPointer(std.alp* pointer) {
        int hasPointer;
        if (((*((System.Int32*)pointer)) == 0)) {
            hasPointer = 0;
        } else {
            hasPointer = 1;
        }
        return (((byte)(hasPointer)) != 0);
    }
    /// <summary>
    /// Writes zero into both four-byte slots, which leaves an empty pair.
    /// </summary>
    internal static unsafe std.alp* InitEmpty(std.alp* pointer) {
        (*((System.Int32*)pointer)) = 0;
        (*((System.Int32*)((byte*)pointer + 4))) = 0;
        return pointer;
    }
    /// <summary>
    /// Returns true when the first slot is nonzero; the slot at offset 4 is ignored.
    /// </summary>
    internal static unsafe bool HasPointer(std.alo* pointer) {
        int hasPointer;
        if (((*((System.Int32*)pointer)) == 0)) {
            hasPointer = 0;
        } else {
            hasPointer = 1;
        }
        return (((byte)(hasPointer)) != 0);
    }
    /// <summary>
    /// Writes zero into both four-byte slots without releasing their previous contents.
    /// </summary>
    internal static unsafe std.alo* InitEmpty(std.alo* pointer) {
        (*((System.Int32*)pointer)) = 0;
        (*((System.Int32*)((byte*)pointer + 4))) = 0;
        return pointer;
    }
    /// <summary>
    /// Writes zero into both four-byte slots without releasing their previous contents.
    /// </summary>
    internal static unsafe std.ame* InitEmpty(std.ame* pointer) {
        (*((System.Int32*)pointer)) = 0;
        (*((System.Int32*)((byte*)pointer + 4))) = 0;
        return pointer;
    }
    /// <summary>
    /// Writes zero into both four-byte slots without releasing their previous contents.
    /// </summary>
    internal static unsafe std.amc* InitEmpty(std.amc* pointer) {
        (*((System.Int32*)pointer)) = 0;
        (*((System.Int32*)((byte*)pointer + 4))) = 0;
        return pointer;
    }
    /// <summary>
    /// Passes the offset-4 slot to the uint overload only when it is nonzero, so an empty pair
    /// makes no call.
    /// </summary>
    internal static unsafe void ReleaseReference(std.aox* pointer) {
        var refCount = (((System.UInt32)((*((System.Int32*)((byte*)pointer + 4))))));
        if ((refCount != 0)) {
            ReleaseReference(refCount);
        }
    }
    /// <summary>
    /// Does nothing when newListener is the same object that fot yields for the root, which stops a
    /// listener from being disposed and then stored again. Otherwise the old object is disposed if
    /// it implements IDisposable, and newListener is then written through fou. For example, old A
    /// is disposable and new B is different, so A.Dispose() runs and then B is stored.
    /// </summary>
    internal static unsafe void ResetRoot(msclr.aoq* root, xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDAccountsRefreshedEventArgs> newListener) {
        // The casts to object make this a reference comparison, not a call to Equals.
        if ((((System.Object)(fot(((aou*)root)))) != ((System.Object)(newListener)))) {
            int isSet;
            if (((System.Object)(fot(((aou*)root))) == null)) {
                isSet = 0;
            } else {
                isSet = 1;
            }
            // When the root holds no object there is nothing to dispose, and only the store below
            // runs.
            if ((((byte)(isSet)) != 0)) {
                // An old listener that does not implement IDisposable gives null here and is
                // simply replaced.
                var disposable = (fot(((aou*)root)) as System.IDisposable);
                if ((disposable != null)) {
                    disposable.Dispose();
                }
            }
            // The store happens only after the old listener is disposed, so the root never holds
            // an object that has already been disposed.
            fou(((aou*)root), (newListener));
        }
    }
    /// <summary>
    /// Same replace rule for the aor view. For example, the root holds a disposable A and
    /// newListener is null, so A.Dispose() runs and the target becomes null. IsSet then returns
    /// false, but the handle stays allocated and still needs FreeRoot.
    /// </summary>
    internal static unsafe void ResetRoot(msclr.aor* root, xClientWithEmailAPI.iListener<xClientWithEmailAPI.AddressCacheChangeEventArgs> newListener) {
        // Reference equality: passing the current listener again is a no-op and does not dispose
        // it.
        if ((((System.Object)(GetTarget(((aov*)root)))) != ((System.Object)(newListener)))) {
            int isSet;
            if (((System.Object)(GetTarget(((aov*)root))) == null)) {
                isSet = 0;
            } else {
                isSet = 1;
            }
            if ((((byte)(isSet)) != 0)) {
                var disposable = (GetTarget(((aov*)root)) as System.IDisposable);
                if ((disposable != null)) {
                    disposable.Dispose();
                }
            }
            // SetTarget changes only the handle's target, so the root slot keeps the same handle
            // value.
            SetTarget(((aov*)root), (newListener));
        }
    }
    /// <summary>
    /// Same replace rule for connection-state roots: a different listener disposes the old one when
    /// it is IDisposable, then takes its place.
    /// </summary>
    internal static unsafe void ResetRoot(msclr.aos* root, xClientWithEmailAPI.iListener<xClientWithEmailAPI.ConnectionStateEventArgs> newListener) {
        if ((((System.Object)(GetTarget(((aow*)root)))) != ((System.Object)(newListener)))) {
            int isSet;
            if (((System.Object)(GetTarget(((aow*)root))) == null)) {
                isSet = 0;
            } else {
                isSet = 1;
            }
            if ((((byte)(isSet)) != 0)) {
                var disposable = (GetTarget(((aow*)root)) as System.IDisposable);
                if ((disposable != null)) {
                    disposable.Dispose();
                }
            }
            // The disposal above has already finished by the time the new listener is stored.
            SetTarget(((aow*)root), (newListener));
        }
    }
    /// <summary>
    /// Exchanges both slots of two pairs, the object pointers first and then the reference slots at
    /// offset 4. No count changes, so each pair's ownership simply moves to the other side. The
    /// steps are not atomic.
    /// </summary>
    internal static unsafe void SwapShared(std.alr* left, std.alr* other) {
        std._Ref_count_base* rep;
        var pointer = (*((xClientWithEmailAPI.eEAConnectionStateHandler**)left));
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)left)) = (*((xClientWithEmailAPI.eEAConnectionStateHandler**)other));
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)other)) = pointer;
        // The temporary holds left's reference slot so that it can be written into other after
        // left is overwritten.
        rep = (*((std._Ref_count_base**)((byte*)left + 4)));
        (*((std._Ref_count_base**)((byte*)left + 4))) = (*((std._Ref_count_base**)((byte*)other + 4)));
        (*((std._Ref_count_base**)((byte*)other + 4))) = rep;
    }
    /// <summary>
    /// Swaps the address-cache-change handler pointers and then the reference slots at offset 4. No
    /// count changes.
    /// </summary>
    internal static unsafe void SwapShared(std.alq* left, std.alq* other) {
        std._Ref_count_base* rep;
        var pointer = (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)left));
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)left)) = (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)other));
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)other)) = pointer;
        rep = (*((std._Ref_count_base**)((byte*)left + 4)));
        (*((std._Ref_count_base**)((byte*)left + 4))) = (*((std._Ref_count_base**)((byte*)other + 4)));
        (*((std._Ref_count_base**)((byte*)other + 4))) = rep;
    }
    /// <summary>
    /// Swaps the account pointers and then the reference slots at offset 4. No count changes.
    /// </summary>
    internal static unsafe void SwapShared(std.alo* left, std.alo* other) {
        std._Ref_count_base* rep;
        var pointer = (*((xClientWithEmail.iEmailAccount**)left));
        (*((xClientWithEmail.iEmailAccount**)left)) = (*((xClientWithEmail.iEmailAccount**)other));
        (*((xClientWithEmail.iEmailAccount**)other)) = pointer;
        rep = (*((std._Ref_count_base**)((byte*)left + 4)));
        (*((std._Ref_count_base**)((byte*)left + 4))) = (*((std._Ref_count_base**)((byte*)other + 4)));
        (*((std._Ref_count_base**)((byte*)other + 4))) = rep;
    }
    /// <summary>
    /// Swaps both slots of two ame pairs. The reference slots move together with their pointers, so
    /// each pair stays matched.
    /// </summary>
    internal static unsafe void SwapShared(std.ame* left, std.ame* right) {
        std._Ref_count_base* rep;
        var pointer = (*((xClientWithEmailAPI.eEAConnectionStateHandler**)left));
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)left)) = (*((xClientWithEmailAPI.eEAConnectionStateHandler**)right));
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)right)) = pointer;
        rep = (*((std._Ref_count_base**)((byte*)left + 4)));
        (*((std._Ref_count_base**)((byte*)left + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((std._Ref_count_base**)((byte*)right + 4))) = rep;
    }
    /// <summary>
    /// Swaps both slots of two amd pairs by plain copies.
    /// </summary>
    internal static unsafe void SwapShared(std.amd* left, std.amd* right) {
        std._Ref_count_base* rep;
        var pointer = (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)left));
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)left)) = (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)right));
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)right)) = pointer;
        rep = (*((std._Ref_count_base**)((byte*)left + 4)));
        (*((std._Ref_count_base**)((byte*)left + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((std._Ref_count_base**)((byte*)right + 4))) = rep;
    }
    /// <summary>
    /// Swaps both slots of two amb pairs by plain copies.
    /// </summary>
    internal static unsafe void SwapShared(std.amb* left, std.amb* right) {
        std._Ref_count_base* rep;
        var pointer = (*((xClientWithEmail.iEmailAccount**)left));
        (*((xClientWithEmail.iEmailAccount**)left)) = (*((xClientWithEmail.iEmailAccount**)right));
        (*((xClientWithEmail.iEmailAccount**)right)) = pointer;
        rep = (*((std._Ref_count_base**)((byte*)left + 4)));
        (*((std._Ref_count_base**)((byte*)left + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((std._Ref_count_base**)((byte*)right + 4))) = rep;
    }
    /// <summary>
    /// Returns the first slot's account pointer. Ownership and counts are unchanged.
    /// </summary>
    internal static unsafe xClientWithEmail.iEmailAccount* GetAccount(std.alo* pointer) {
        return (*((xClientWithEmail.iEmailAccount**)pointer));
    }
    /// <summary>
    /// Exchanges two single handler pointers only; there is no reference slot involved.
    /// </summary>
    internal static unsafe void SwapPointers(xClientWithEmailAPI.eEAConnectionStateHandler** left, xClientWithEmailAPI.eEAConnectionStateHandler** right) {
        var pointer = (*((xClientWithEmailAPI.eEAConnectionStateHandler**)left));
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)left)) = (*((xClientWithEmailAPI.eEAConnectionStateHandler**)right));
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)right)) = pointer;
    }
    /// <summary>
    /// Exchanges two single handler pointers only.
    /// </summary>
    internal static unsafe void SwapPointers(xClientWithEmailAPI.eAddressCacheChangeHandler** left, xClientWithEmailAPI.eAddressCacheChangeHandler** right) {
        var pointer = (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)left));
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)left)) = (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)right));
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)right)) = pointer;
    }
    /// <summary>
    /// Exchanges two single account pointers only.
    /// </summary>
    internal static unsafe void SwapPointers(xClientWithEmail.iEmailAccount** left, xClientWithEmail.iEmailAccount** right) {
        var pointer = (*((xClientWithEmail.iEmailAccount**)left));
        (*((xClientWithEmail.iEmailAccount**)left)) = (*((xClientWithEmail.iEmailAccount**)right));
        (*((xClientWithEmail.iEmailAccount**)right)) = pointer;
    }
    /// <summary>
    /// Runs fmr on the object stored twelve bytes into the block. The block's own memory is not
    /// released here.
    /// </summary>
    internal static unsafe void DestroyStored(std.aoy* block) {
        fmr(((xClientWithEmailAPI.eEAConnectionStateHandler*)((byte*)block + 12)));
    }
    /// <summary>
    /// The stored object begins twelve bytes into the block. Its address is returned, not a copy.
    /// </summary>
    internal static unsafe xClientWithEmailAPI.eEAConnectionStateHandler* GetStored(std.aoy* block) {
        return ((xClientWithEmailAPI.eEAConnectionStateHandler*)((byte*)block + 12));
    }
    /// <summary>
    /// Gives the address twelve bytes into the block as a refresh handler pointer.
    /// </summary>
    internal static unsafe xClientWithEmailAPI.eRDAccountsRefreshHandler* GetStored(std.aoz* block) {
        return ((xClientWithEmailAPI.eRDAccountsRefreshHandler*)((byte*)block + 12));
    }
    /// <summary>
    /// Gives the address twelve bytes into the block as an address-cache-change handler pointer.
    /// </summary>
    internal static unsafe xClientWithEmailAPI.eAddressCacheChangeHandler* GetStored(std.apa* block) {
        return ((xClientWithEmailAPI.eAddressCacheChangeHandler*)((byte*)block + 12));
    }
    /// <summary>
    /// Copies both slots of right into target and then nulls right's slots, so ownership moves
    /// without any count change and HasPointer on right returns false afterwards. Both source slots
    /// are read before either is cleared.
    /// </summary>
    internal static unsafe std.alr* MoveConstruct(std.alr* target, std.alr* right) {
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)target)) = (*((xClientWithEmailAPI.eEAConnectionStateHandler**)right));
        (*((std._Ref_count_base**)((byte*)target + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)right)) = null;
        (*((std._Ref_count_base**)((byte*)right + 4))) = null;
        return target;
    }
    /// <summary>
    /// Moves an address-cache-change pair into target and leaves right empty.
    /// </summary>
    internal static unsafe std.alq* MoveConstruct(std.alq* target, std.alq* right) {
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)target)) = (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)right));
        (*((std._Ref_count_base**)((byte*)target + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)right)) = null;
        (*((std._Ref_count_base**)((byte*)right + 4))) = null;
        return target;
    }
    /// <summary>
    /// Moves a refresh-handler pair into target and leaves right empty.
    /// </summary>
    internal static unsafe std.alp* MoveConstruct(std.alp* target, std.alp* right) {
        (*((xClientWithEmailAPI.eRDAccountsRefreshHandler**)target)) = (*((xClientWithEmailAPI.eRDAccountsRefreshHandler**)right));
        (*((std._Ref_count_base**)((byte*)target + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((xClientWithEmailAPI.eRDAccountsRefreshHandler**)right)) = null;
        (*((std._Ref_count_base**)((byte*)right + 4))) = null;
        return target;
    }
    /// <summary>
    /// Always runs fmr on the handler, and frees its sixteen bytes only when bit 0 of flags is set.
    /// For example, flags 1 or 3 frees the memory, while flags 0 or 2 only runs fmr. The handler
    /// address is returned in every case.
    /// </summary>
    internal static unsafe void* DeleteConnectionStateHandler(xClientWithEmailAPI.eEAConnectionStateHandler* handler, uint flags) {
        fmr(handler);
        if ((((flags) & 1) != 0)) {
            // Sixteen is the size passed for the handler's memory when it is freed.
            delete(((void*)handler), (16));
        }
        return handler;
    }
    /// <summary>
    /// Overwrites both slots with the given pointer and reference without releasing the old values
    /// or adding a count. The caller must hand over ownership of rep.
    /// </summary>
    internal static unsafe void SetShared(std.alq* target, xClientWithEmailAPI.eAddressCacheChangeHandler* pointer, std._Ref_count_base* rep) {
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)target)) = (pointer);
        (*((std._Ref_count_base**)((byte*)target + 4))) = (rep);
    }
    /// <summary>
    /// Stores pointer and rep directly into target's two slots. There is no release and no
    /// increment.
    /// </summary>
    internal static unsafe void SetShared(std.alp* target, xClientWithEmailAPI.eRDAccountsRefreshHandler* pointer, std._Ref_count_base* rep) {
        (*((xClientWithEmailAPI.eRDAccountsRefreshHandler**)target)) = (pointer);
        (*((std._Ref_count_base**)((byte*)target + 4))) = (rep);
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe xClientWithEmailAPI.ServiceTypeEnum* Forward(xClientWithEmailAPI.ServiceTypeEnum* value) {
        return value;
    }
    /// <summary>
    /// Stores pointer and rep directly into target's two slots. Any previous contents are
    /// overwritten and not released.
    /// </summary>
    internal static unsafe void SetShared(std.alr* target, xClientWithEmailAPI.eEAConnectionStateHandler* pointer, std._Ref_count_base* rep) {
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)target)) = (pointer);
        (*((std._Ref_count_base**)((byte*)target + 4))) = (rep);
    }
    /// <summary>
    /// Returns the same address it was given.
    /// </summary>
    internal static unsafe xClientWithEmailAPI.eEAConnectionStateHandler** Forward(xClientWithEmailAPI.eEAConnectionStateHandler** value) {
        return value;
    }
    /// <summary>
    /// Returns the same address it was given.
    /// </summary>
    internal static unsafe xClientWithEmailAPI.eAddressCacheChangeHandler** Forward(xClientWithEmailAPI.eAddressCacheChangeHandler** value) {
        return value;
    }
    /// <summary>
    /// Returns the same address it was given.
    /// </summary>
    internal static unsafe xClientWithEmail.iEmailAccount** Forward(xClientWithEmail.iEmailAccount** value) {
        return value;
    }
    /// <summary>
    /// Returns the same address it was given.
    /// </summary>
    internal static unsafe std.alr* Forward(std.alr* value) {
        return value;
    }
    /// <summary>
    /// Works like MoveConstruct but returns nothing. Target's old slots are overwritten without
    /// release, so target should be empty beforehand, and right ends empty.
    /// </summary>
    internal static unsafe void MoveFrom(std.ame* target, std.ame* right) {
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)target)) = (*((xClientWithEmailAPI.eEAConnectionStateHandler**)right));
        (*((std._Ref_count_base**)((byte*)target + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)right)) = null;
        (*((std._Ref_count_base**)((byte*)right + 4))) = null;
    }
    /// <summary>
    /// Returns the same address it was given.
    /// </summary>
    internal static unsafe std.alq* Forward(std.alq* value) {
        return value;
    }
    /// <summary>
    /// Moves both slots into target and then clears right's slots.
    /// </summary>
    internal static unsafe void MoveFrom(std.amd* target, std.amd* right) {
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)target)) = (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)right));
        (*((std._Ref_count_base**)((byte*)target + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)right)) = null;
        (*((std._Ref_count_base**)((byte*)right + 4))) = null;
    }
    /// <summary>
    /// Returns the same address it was given.
    /// </summary>
    internal static unsafe std.alp* Forward(std.alp* value) {
        return value;
    }
    /// <summary>
    /// Moves a refresh-handler pair into target and leaves right empty.
    /// </summary>
    internal static unsafe void MoveFrom(std.amc* target, std.amc* right) {
        (*((xClientWithEmailAPI.eRDAccountsRefreshHandler**)target)) = (*((xClientWithEmailAPI.eRDAccountsRefreshHandler**)right));
        (*((std._Ref_count_base**)((byte*)target + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((xClientWithEmailAPI.eRDAccountsRefreshHandler**)right)) = null;
        (*((std._Ref_count_base**)((byte*)right + 4))) = null;
    }
    /// <summary>
    /// The body is empty, so a call leaves the block unchanged.
    /// </summary>
    internal static unsafe void ReleaseStorage(std.apa* block) {
    }
    internal static unsafe void ReleaseStorage(std.aoz* block) {
    }
    internal static unsafe void ReleaseStorage(std.aoy* block) {
    }
    /// <summary>
    /// Copies otherPointer and otherRep into target's slots as they are, with no change to any
    /// count.
    /// </summary>
    internal static unsafe void SetShared(std.ame* target, xClientWithEmailAPI.eEAConnectionStateHandler* otherPointer, std._Ref_count_base* otherRep) {
        (*((xClientWithEmailAPI.eEAConnectionStateHandler**)target)) = (otherPointer);
        (*((std._Ref_count_base**)((byte*)target + 4))) = (otherRep);
    }
    /// <summary>
    /// Copies otherPointer and otherRep into target's slots as they are.
    /// </summary>
    internal static unsafe void SetShared(std.amc* target, xClientWithEmailAPI.eRDAccountsRefreshHandler* otherPointer, std._Ref_count_base* otherRep) {
        (*((xClientWithEmailAPI.eRDAccountsRefreshHandler**)target)) = (otherPointer);
        (*((std._Ref_count_base**)((byte*)target + 4))) = (otherRep);
    }
    /// <summary>
    /// Copies otherPointer and otherRep into target's slots as they are.
    /// </summary>
    internal static unsafe void SetShared(std.amd* target, xClientWithEmailAPI.eAddressCacheChangeHandler* otherPointer, std._Ref_count_base* otherRep) {
        (*((xClientWithEmailAPI.eAddressCacheChangeHandler**)target)) = (otherPointer);
        (*((std._Ref_count_base**)((byte*)target + 4))) = (otherRep);
    }
    /// <summary>
    /// The body is empty; a call has no effect on shared or pointer.
    /// </summary>
    internal static unsafe void EnableShared(std.alq* shared, xClientWithEmailAPI.eAddressCacheChangeHandler* pointer) {
    }
    internal static unsafe void EnableShared(std.alp* shared, xClientWithEmailAPI.eRDAccountsRefreshHandler* pointer) {
    }
    internal static unsafe void EnableShared(std.alr* shared, xClientWithEmailAPI.eEAConnectionStateHandler* pointer) {
    }
    /// <summary>
    /// The tagged overloads are empty as well and change nothing.
    /// </summary>
    internal static unsafe void EnableShared(std.alq* shared, xClientWithEmailAPI.eAddressCacheChangeHandler* pointer, std.ck tag) {
    }
    internal static unsafe void EnableShared(std.alp* shared, xClientWithEmailAPI.eRDAccountsRefreshHandler* pointer, std.ck tag) {
    }
    internal static unsafe void EnableShared(std.alr* shared, xClientWithEmailAPI.eEAConnectionStateHandler* pointer, std.ck tag) {
    }
    /// <summary>
    /// The listener root sits four bytes into the handler. Going through ResetRoot means an
    /// existing, different IDisposable listener is disposed before this one is stored. The root
    /// there must already hold a handle from InitRoot or InitAutoRoot.
    /// </summary>
    internal static unsafe void RegisterRemoveListener(xClientWithEmailAPI.eEARemoveHandler* handler, xClientWithEmailAPI.iListener<xClientInterfaces.EARemoveCompleteEventArgs> listener) {
        ResetRoot(((msclr.apj*)((byte*)handler + 4)), (listener));
    }
    /// <summary>
    /// Clears the handler's listener target without disposing the listener. The GCHandle stays
    /// allocated.
    /// </summary>
    internal static unsafe void UnregisterRemoveListener(xClientWithEmailAPI.eEARemoveHandler* handler) {
        var root = (msclr.apj*)((byte*)handler + 4);
        GetTarget(((apo*)root));
        SetTarget(((apo*)root), null);
    }
    /// <summary>
    /// Reads the listener root eight bytes into the handler. When no listener is present, nothing
    /// is raised.
    /// </summary>
    internal static unsafe void RaiseRemoveComplete(xClientWithEmailAPI.eEARemoveHandler* handler, xClientWithEmail.eEmail* email) {
        var root = (apo*)((byte*)handler + 8);
        int hasListener;
        if (((System.Object)(GetTarget(root)) == null)) {
            hasListener = 0;
        } else {
            hasListener = 1;
        }
        // This double negation proceeds only when hasListener is 1: hasListener 1 makes the inner
        // value 0, and 0 equals 0, so the event is raised.
        if ((((byte)(((hasListener) == 0) ? 1 : 0)) == 0)) {
            // The event arguments are built from fwf applied to the email viewed as a std.hq.
            var args = new xClientInterfaces.EARemoveCompleteEventArgs((fwf(((std.hq*)email))));
            // The target is read again from the root, which has not changed since the null check
            // above.
            GetTarget(root).RaiseEvent(args);
        }
    }
    /// <summary>
    /// Compares the two iterators' stored addresses as four-byte integers.
    /// </summary>
    internal static unsafe bool NotEqual(std.api* left, std.api* right) {
        return (*((System.Int32*)left)) != (*((System.Int32*)right));
    }
    /// <summary>
    /// Advances the address by eight bytes, which is one pair element of two four-byte slots. For
    /// example, with Begin at 1000 and End at 1016, the steps are 1000, 1008 and 1016, and NotEqual
    /// then stops the loop after two elements.
    /// </summary>
    internal static unsafe std.api* Increment(std.api* iterator) {
        (*((System.Int32*)iterator)) = ((*((System.Int32*)iterator)) + 8);
        return iterator;
    }
    /// <summary>
    /// Returns the address the iterator holds as a pair pointer. There is no bounds check, so it
    /// must not be called at End.
    /// </summary>
    internal static unsafe std.alo* Dereference(std.api* iterator) {
        return (*((std.alo**)iterator));
    }
    /// <summary>
    /// Takes the listener out without disposing it, so the caller owns it from then on. The root's
    /// target becomes null, but the handle stays allocated.
    /// </summary>
    internal static unsafe xClientWithEmailAPI.iListener<xClientInterfaces.EARemoveCompleteEventArgs> ReleaseRoot(msclr.apj* root) {
        var listener = GetTarget(((apo*)root));
        SetTarget(((apo*)root), null);
        return listener;
    }
    /// <summary>
    /// Inverts the set flag: a null target gives true and a listener gives false.
    /// </summary>
    internal static unsafe bool IsEmpty(msclr.apj* root) {
        int isSet;
        if (((System.Object)(GetTarget(((apo*)root))) == null)) {
            isSet = 0;
        } else {
            isSet = 1;
        }
        return (((byte)(((isSet) == 0) ? 1 : 0)) != 0);
    }
    /// <summary>
    /// Casts the msclr root to its apo slot view and returns that view's listener.
    /// </summary>
    internal static unsafe xClientWithEmailAPI.iListener<xClientInterfaces.EARemoveCompleteEventArgs> GetTarget(msclr.apj* root) {
        return GetTarget(((apo*)root));
    }
    /// <summary>
    /// Replaces the listener through ResetRoot, which disposes a different IDisposable predecessor.
    /// </summary>
    internal static unsafe msclr.apj* AssignRoot(msclr.apj* root, xClientWithEmailAPI.iListener<xClientInterfaces.EARemoveCompleteEventArgs> right) {
        ResetRoot(root, (right));
        return root;
    }
    /// <summary>
    /// Works the same as InitRoot but is typed for the msclr view. The handle's value becomes the
    /// first four bytes of the root.
    /// </summary>
    internal static unsafe msclr.apj* InitAutoRoot(msclr.apj* root, xClientWithEmailAPI.iListener<xClientInterfaces.EARemoveCompleteEventArgs> listener) {
        var handle = ((IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(listener));
        (*((System.Int32*)root)) = ((int)handle);
        return root;
    }
    /// <summary>
    /// Copies the vector's slot at offset 4, the address one past the last element, into result and
    /// returns result.
    /// </summary>
    internal static unsafe std.api* End(std.apk* vector, std.api* result) {
        (*((System.Int32*)result)) = (*((System.Int32*)((byte*)vector + 4)));
        return result;
    }
    /// <summary>
    /// Copies the vector's first slot, the address of element zero, into result. When it equals
    /// End, the range is empty.
    /// </summary>
    internal static unsafe std.api* Begin(std.apk* vector, std.api* result) {
        (*((System.Int32*)result)) = (*((System.Int32*)vector));
        return result;
    }
    /// <summary>
    /// Moves an account pair into target and nulls both of right's slots, so no count changes.
    /// </summary>
    internal static unsafe std.alo* MoveConstruct(std.alo* target, std.alo* right) {
        (*((xClientWithEmail.iEmailAccount**)target)) = (*((xClientWithEmail.iEmailAccount**)right));
        (*((std._Ref_count_base**)((byte*)target + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((xClientWithEmail.iEmailAccount**)right)) = null;
        (*((std._Ref_count_base**)((byte*)right + 4))) = null;
        return target;
    }
    /// <summary>
    /// Passes the offset-4 slot on only when it is nonzero. An empty pair makes no call.
    /// </summary>
    internal static unsafe void ReleaseReference(std.aij* pointer) {
        var refCount = (((System.UInt32)((*((System.Int32*)((byte*)pointer + 4))))));
        if ((refCount != 0)) {
            ReleaseReference(refCount);
        }
    }
    /// <summary>
    /// Zeroes both slots without releasing anything they held.
    /// </summary>
    internal static unsafe std.apl* InitEmpty(std.apl* pointer) {
        (*((System.Int32*)pointer)) = 0;
        (*((System.Int32*)((byte*)pointer + 4))) = 0;
        return pointer;
    }
    /// <summary>
    /// Returns the remove handler pointer from the pair's first slot.
    /// </summary>
    internal static unsafe xClientWithEmailAPI.eEARemoveHandler* GetRemoveHandler(std.aiv* pointer) {
        return (*((xClientWithEmailAPI.eEARemoveHandler**)pointer));
    }
    /// <summary>
    /// Returns true when both iterators hold the same address. It is the exact opposite of
    /// NotEqual.
    /// </summary>
    internal static unsafe bool AreEqual(std.api* left, std.api* right) {
        return (*((System.Int32*)left)) == (*((System.Int32*)right));
    }
    /// <summary>
    /// Stores only the element's address. The container argument is not read.
    /// </summary>
    internal static unsafe std.api* InitIterator(std.api* iterator, std.alo* element, std._Container_base0* vector) {
        (*((void**)iterator)) = (element);
        return iterator;
    }
    /// <summary>
    /// Returns the address of the slot at offset 4, not the value in it, so callers can write
    /// through it.
    /// </summary>
    internal static unsafe std.alo** GetLast(std.apm* storage) {
        return ((std.alo**)((byte*)storage + 4));
    }
    /// <summary>
    /// Returns the address of the slot at offset 0, the storage start itself.
    /// </summary>
    internal static unsafe std.alo** GetFirst(std.apm* storage) {
        return ((std.alo**)storage);
    }
    /// <summary>
    /// Returns the storage address itself, retyped as std.apn.
    /// </summary>
    internal static unsafe std.apn* GetAllocator(std.apm* storage) {
        return ((std.apn*)storage);
    }
    /// <summary>
    /// Rebuilds the GCHandle from the slot and casts its Target to a remove-complete listener. A
    /// null target gives null.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe xClientWithEmailAPI.iListener<xClientInterfaces.EARemoveCompleteEventArgs> GetTarget(apo* root) {
        var pointer = new IntPtr(*((System.Int32*)root));
        var handle = ((System.Runtime.InteropServices.GCHandle)pointer);
        return (xClientWithEmailAPI.iListener<xClientInterfaces.EARemoveCompleteEventArgs>)handle.Target;
    }
    /// <summary>
    /// Changes only the handle's target. The previous listener is not disposed.
    /// </summary>
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe apo* SetTarget(apo* root, xClientWithEmailAPI.iListener<xClientInterfaces.EARemoveCompleteEventArgs> listener) {
        var pointer = new IntPtr(*((System.Int32*)root));
        var handle = ((System.Runtime.InteropServices.GCHandle)pointer);
        handle.Target = listener;
        return root;
    }
    /// <summary>
    /// Frees the handle and zeroes the slot. The root needs InitRoot before any later use.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeRoot(apo* root) {
        var pointer = new IntPtr(*((System.Int32*)root));
        var handle = ((System.Runtime.InteropServices.GCHandle)pointer);
        handle.Free();
        (*((System.Int32*)root)) = 0;
    }
    /// <summary>
    /// Allocates a GCHandle for the listener and stores its value in the four-byte slot.
    /// </summary>
    internal static unsafe apo* InitRoot(apo* root, xClientWithEmailAPI.iListener<xClientInterfaces.EARemoveCompleteEventArgs> listener) {
        var handle = ((IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(listener));
        (*((System.Int32*)root)) = ((int)handle);
        return root;
    }
    /// <summary>
    /// Returns true when the root's handle target is not null.
    /// </summary>
    internal static unsafe bool IsSet(msclr.apj* root) {
        int isSet;
        if (((System.Object)(GetTarget(((apo*)root))) == null)) {
            isSet = 0;
        } else {
            isSet = 1;
        }
        return (((byte)(isSet)) != 0);
    }
    /// <summary>
    /// Same effect as AssignRoot: it replaces through ResetRoot and returns the root for chaining.
    /// </summary>
    internal static unsafe msclr.apj* AttachRoot(msclr.apj* root, xClientWithEmailAPI.iListener<xClientInterfaces.EARemoveCompleteEventArgs> right) {
        ResetRoot(root, (right));
        return root;
    }
    /// <summary>
    /// Returns true when the first slot is nonzero; the slot at offset 4 is ignored.
    /// </summary>
    internal static unsafe bool HasPointer(std.aii* pointer) {
        int hasPointer;
        if (((*((System.Int32*)pointer)) == 0)) {
            hasPointer = 0;
        } else {
            hasPointer = 1;
        }
        return (((byte)(hasPointer)) != 0);
    }
    /// <summary>
    /// Writes zero into both slots without releasing their previous contents.
    /// </summary>
    internal static unsafe std.aii* InitEmpty(std.aii* pointer) {
        (*((System.Int32*)pointer)) = 0;
        (*((System.Int32*)((byte*)pointer + 4))) = 0;
        return pointer;
    }
    /// <summary>
    /// Forwards the offset-4 slot only when it is nonzero, so an empty pair makes no call.
    /// </summary>
    internal static unsafe void ReleaseReference(std.apl* pointer) {
        var refCount = (((System.UInt32)((*((System.Int32*)((byte*)pointer + 4))))));
        if ((refCount != 0)) {
            ReleaseReference(refCount);
        }
    }
    /// <summary>
    /// Writes zero into both slots without releasing their previous contents.
    /// </summary>
    internal static unsafe std.aiv* InitEmpty(std.aiv* pointer) {
        (*((System.Int32*)pointer)) = 0;
        (*((System.Int32*)((byte*)pointer + 4))) = 0;
        return pointer;
    }
    /// <summary>
    /// Returns the storage address itself, retyped as std.apn.
    /// </summary>
    internal static unsafe std.apn* GetAllocator(std.app* storage) {
        return ((std.apn*)storage);
    }
    /// <summary>
    /// The body is empty, so the two iterators are not compared or checked.
    /// </summary>
    internal static unsafe void VerifyRange(std.api* first, std.api* last) {
    }
    /// <summary>
    /// Same replace rule for remove-complete roots. Passing the current listener does nothing;
    /// otherwise the old one is disposed if it implements IDisposable, and then newListener is
    /// stored.
    /// </summary>
    internal static unsafe void ResetRoot(msclr.apj* root, xClientWithEmailAPI.iListener<xClientInterfaces.EARemoveCompleteEventArgs> newListener) {
        if ((((System.Object)(GetTarget(((apo*)root)))) != ((System.Object)(newListener)))) {
            int isSet;
            if (((System.Object)(GetTarget(((apo*)root))) == null)) {
                isSet = 0;
            } else {
                isSet = 1;
            }
            if ((((byte)(isSet)) != 0)) {
                var disposable = (GetTarget(((apo*)root)) as System.IDisposable);
                if ((disposable != null)) {
                    disposable.Dispose();
                }
            }
            // The handle value in the root stays the same; only its target changes.
            SetTarget(((apo*)root), (newListener));
        }
    }
    /// <summary>
    /// Exchanges the remove-handler pointers and then the reference slots at offset 4. No count
    /// changes.
    /// </summary>
    internal static unsafe void SwapShared(std.aii* left, std.aii* other) {
        std._Ref_count_base* rep;
        var pointer = (*((xClientWithEmailAPI.eEARemoveHandler**)left));
        (*((xClientWithEmailAPI.eEARemoveHandler**)left)) = (*((xClientWithEmailAPI.eEARemoveHandler**)other));
        (*((xClientWithEmailAPI.eEARemoveHandler**)other)) = pointer;
        rep = (*((std._Ref_count_base**)((byte*)left + 4)));
        (*((std._Ref_count_base**)((byte*)left + 4))) = (*((std._Ref_count_base**)((byte*)other + 4)));
        (*((std._Ref_count_base**)((byte*)other + 4))) = rep;
    }
    /// <summary>
    /// Swaps both slots of two aiv pairs by plain copies.
    /// </summary>
    internal static unsafe void SwapShared(std.aiv* left, std.aiv* right) {
        std._Ref_count_base* rep;
        var pointer = (*((xClientWithEmailAPI.eEARemoveHandler**)left));
        (*((xClientWithEmailAPI.eEARemoveHandler**)left)) = (*((xClientWithEmailAPI.eEARemoveHandler**)right));
        (*((xClientWithEmailAPI.eEARemoveHandler**)right)) = pointer;
        rep = (*((std._Ref_count_base**)((byte*)left + 4)));
        (*((std._Ref_count_base**)((byte*)left + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((std._Ref_count_base**)((byte*)right + 4))) = rep;
    }
    /// <summary>
    /// Returns true when the first slot is nonzero. nullValue is not read.
    /// </summary>
    internal static unsafe bool IsNotNull(std.alo* left, void* nullValue) {
        int isNotNull;
        if (((*((System.Int32*)left)) == 0)) {
            isNotNull = 0;
        } else {
            isNotNull = 1;
        }
        return (((byte)(isNotNull)) != 0);
    }
    /// <summary>
    /// Returns the executor pointer from the first slot unchanged.
    /// </summary>
    internal static unsafe xClientWithEmail.iEAExecutor_Add* GetAddExecutor(std.alk* pointer) {
        return (*((xClientWithEmail.iEAExecutor_Add**)pointer));
    }
    /// <summary>
    /// Returns the same address it was given.
    /// </summary>
    internal static unsafe std.apn* Forward(std.apn* value) {
        return value;
    }
    /// <summary>
    /// Returns the same address it was given.
    /// </summary>
    internal static unsafe std.alo* Forward(std.alo* value) {
        return value;
    }
    /// <summary>
    /// Moves an account pair into target without release and leaves right empty.
    /// </summary>
    internal static unsafe void MoveFrom(std.amb* target, std.amb* right) {
        (*((xClientWithEmail.iEmailAccount**)target)) = (*((xClientWithEmail.iEmailAccount**)right));
        (*((std._Ref_count_base**)((byte*)target + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((xClientWithEmail.iEmailAccount**)right)) = null;
        (*((std._Ref_count_base**)((byte*)right + 4))) = null;
    }
    /// <summary>
    /// Exchanges two single remove-handler pointers only.
    /// </summary>
    internal static unsafe void SwapPointers(xClientWithEmailAPI.eEARemoveHandler** left, xClientWithEmailAPI.eEARemoveHandler** right) {
        var pointer = (*((xClientWithEmailAPI.eEARemoveHandler**)left));
        (*((xClientWithEmailAPI.eEARemoveHandler**)left)) = (*((xClientWithEmailAPI.eEARemoveHandler**)right));
        (*((xClientWithEmailAPI.eEARemoveHandler**)right)) = pointer;
    }
    /// <summary>
    /// The stored remove handler starts twelve bytes into the block.
    /// </summary>
    internal static unsafe xClientWithEmailAPI.eEARemoveHandler* GetStored(std.apq* block) {
        return ((xClientWithEmailAPI.eEARemoveHandler*)((byte*)block + 12));
    }
    /// <summary>
    /// Moves a remove-handler pair into target and leaves right empty. Counts are unchanged.
    /// </summary>
    internal static unsafe std.aii* MoveConstruct(std.aii* target, std.aii* right) {
        (*((xClientWithEmailAPI.eEARemoveHandler**)target)) = (*((xClientWithEmailAPI.eEARemoveHandler**)right));
        (*((std._Ref_count_base**)((byte*)target + 4))) = (*((std._Ref_count_base**)((byte*)right + 4)));
        (*((xClientWithEmailAPI.eEARemoveHandler**)right)) = null;
        (*((std._Ref_count_base**)((byte*)right + 4))) = null;
        return target;
    }
    /// <summary>
    /// Writes pointer and rep into target's slots as they are, with no increment and no release.
    /// </summary>
    internal static unsafe void SetShared(std.aii* target, xClientWithEmailAPI.eEARemoveHandler* pointer, std._Ref_count_base* rep) {
        (*((xClientWithEmailAPI.eEARemoveHandler**)target)) = (pointer);
        (*((std._Ref_count_base**)((byte*)target + 4))) = (rep);
    }
    /// <summary>
    /// Returns the same address it was given.
    /// </summary>
    internal static unsafe xClientWithEmailAPI.eEARemoveHandler** Forward(xClientWithEmailAPI.eEARemoveHandler** value) {
        return value;
    }
    /// <summary>
    /// Returns the same address it was given.
    /// </summary>
    internal static unsafe std.aii* Forward(std.aii* value) {
        return value;
    }
}
