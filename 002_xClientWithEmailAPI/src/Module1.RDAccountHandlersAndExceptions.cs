/*
 * Helpers that work on raw memory for the account, logout, state and remove handler plumbing,
 * reading and writing 32-bit fields at fixed byte offsets. A managed listener is kept reachable
 * from a root through a GCHandle whose value sits in the root's first four bytes. The Alloc or
 * Init helpers create that handle, Target and SetTarget read or retarget it, Reset disposes a
 * replaced listener, and Free releases the handle and zeros the slot. Handler and account pointers
 * are pairs: an object pointer at offset 0 and a control block at offset 4, copied or exchanged as
 * raw words. The Entry vector keeps first, last and end of storage at offsets 0, 4 and 8, over
 * 8-byte elements.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security;

internal unsafe partial class Module1
{
    /// <summary>
    /// Reads the object behind the GCHandle stored in the root's first four bytes and returns true
    /// when that handle currently points at nothing. The handle must already be allocated, because
    /// LogoutRootTarget turns the stored integer straight back into a GCHandle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LogoutRootIsEmpty(msclr.LogoutListenerAutoRoot* a)
    {
        return LogoutRootTarget((LogoutListenerRoot*) a) == null ? true : false;
    }

    /// <summary>
    /// Returns the held listener without clearing the root, so the root keeps ownership and a later
    /// Reset may still dispose it.
    /// </summary>
    internal static xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs> LogoutRootGet(msclr.LogoutListenerAutoRoot* a)
    {
        return LogoutRootTarget((LogoutListenerRoot*) a);
    }

    /// <summary>
    /// Goes through ResetLogoutRoot, so assigning the object already held does nothing, while a
    /// different object gets the old one disposed first. Returns the same root so calls can be
    /// chained.
    /// </summary>
    internal static msclr.LogoutListenerAutoRoot* AssignLogoutRoot(msclr.LogoutListenerAutoRoot* a, xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs> _right)
    {
        ResetLogoutRoot(a, _right);
        return a;
    }

    /// <summary>
    /// Creates a fresh GCHandle for the listener and stores its value, cut to 32 bits, in the
    /// root's first field. A handle already stored there is overwritten, not freed, so this belongs
    /// on an uninitialized root. A null listener still yields an allocated handle whose target is
    /// null.
    /// </summary>
    internal static msclr.LogoutListenerAutoRoot* LogoutRootInit(msclr.LogoutListenerAutoRoot* a, xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs> _ptr)
    {
        var t1 = (IntPtr) GCHandle.Alloc((object) _ptr);
        *(int*) a = (int) t1;
        return a;
    }

    /// <summary>
    /// Hands the listener out and empties the root by setting the handle's target to null. The
    /// handle stays allocated and the listener is not disposed, so the caller takes over its
    /// lifetime.
    /// </summary>
    internal static xClientWithEmailAPI.iRDAccountListener AccountRootRelease(msclr.AccountListenerAutoRoot* a)
    {
        var t1 = AccountRootTarget((AccountListenerRoot*) a);
        AccountRootSetTarget((AccountListenerRoot*) a, null);
        return t1;
    }

    /// <summary>
    /// The same emptiness check as LogoutRootIsEmpty, made on the account listener root.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AccountRootIsEmpty(msclr.AccountListenerAutoRoot* a)
    {
        return AccountRootTarget((AccountListenerRoot*) a) == null ? true : false;
    }

    /// <summary>
    /// Returns the account listener without clearing the root.
    /// </summary>
    internal static xClientWithEmailAPI.iRDAccountListener AccountRootGet(msclr.AccountListenerAutoRoot* a)
    {
        return AccountRootTarget((AccountListenerRoot*) a);
    }

    /// <summary>
    /// Like AssignLogoutRoot, but for the account listener: ResetAccountRoot disposes the held
    /// listener only when it differs by reference from the new one.
    /// </summary>
    internal static msclr.AccountListenerAutoRoot* AssignAccountRoot(msclr.AccountListenerAutoRoot* a, xClientWithEmailAPI.iRDAccountListener _right)
    {
        ResetAccountRoot(a, _right);
        return a;
    }

    /// <summary>
    /// Allocates a new GCHandle for the account listener and writes its 32-bit value into the
    /// root's first field, overwriting whatever was there before.
    /// </summary>
    internal static msclr.AccountListenerAutoRoot* AccountRootInit(msclr.AccountListenerAutoRoot* a, xClientWithEmailAPI.iRDAccountListener _ptr)
    {
        var t1 = (IntPtr) GCHandle.Alloc((object) _ptr);
        *(int*) a = (int) t1;
        return a;
    }

    /// <summary>
    /// The four bytes at offset 4 hold a reference to release; zero means nothing is held, so
    /// ReleaseReference is skipped. The Destroy helpers for the other exception types below follow
    /// this same pattern.
    /// </summary>
    internal static void DestroyBadAlloc(std.bad_alloc* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    /// <summary>
    /// Clears only the 32-bit field at offset 36 and ignores A_0; no other part of the stream is
    /// set here.
    /// </summary>
    internal static std.istream* IstreamInit(std.istream* a, void* A_0)
    {
        *(int*) ((sbyte*) a + 36) = 0;
        return a;
    }

    /// <summary>
    /// Zeros the first, last and end-of-storage pointers, giving an empty vector with no capacity,
    /// for which EntryVectorSize yields 0.
    /// </summary>
    internal static std.EntryVector* EntryVectorInit(std.EntryVector* a)
    {
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        *(int*) ((sbyte*) a + 8) = 0;
        return a;
    }

    /// <summary>
    /// The end iterator copies the pointer at offset 4 and CountryCodesBegin copies the one at
    /// offset 0. Stepping from begin until CountryIteratorEquals reports equality with end visits
    /// the stored codes.
    /// </summary>
    internal static std.CountryCodeIterator* CountryCodesEnd(std.CountryCodeVector* a, std.CountryCodeIterator* s)
    {
        *(int*) s = *(int*) ((sbyte*) a + 4);
        return s;
    }

    internal static std.CountryCodeIterator* CountryCodesBegin(std.CountryCodeVector* a, std.CountryCodeIterator* s)
    {
        *(int*) s = *(int*) a;
        return s;
    }

    /// <summary>
    /// Same nonzero-guarded release of the offset 4 reference as DestroyBadAlloc.
    /// </summary>
    internal static void DestroyRuntimeError(std.runtime_error* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    /// <summary>
    /// Destroys, then optionally frees. The held reference is released as in the Destroy helpers,
    /// and bit 0 of A_0 decides whether the 8-byte block itself goes to delete. With A_0 = 0 the
    /// memory stays; with A_0 = 1 it is deleted. Either way the original pointer is returned.
    /// </summary>
    internal static void* DeleteInvalidArgument(std.invalid_argument* a, uint A_0)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        if ((A_0 & 1) != 0)
        {
            delete((void*) a, 8);
        }
        return (void*) a;
    }

    /// <summary>
    /// Same release-then-optional-delete sequence as DeleteInvalidArgument, applied to a
    /// length_error.
    /// </summary>
    internal static void* DeleteLengthError(std.length_error* a, uint A_0)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        if ((A_0 & 1) != 0)
        {
            delete((void*) a, 8);
        }
        return (void*) a;
    }

    /// <summary>
    /// Same release-then-optional-delete sequence as DeleteInvalidArgument, applied to an
    /// out_of_range.
    /// </summary>
    internal static void* DeleteOutOfRange(std.out_of_range* a, uint A_0)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        if ((A_0 & 1) != 0)
        {
            delete((void*) a, 8);
        }
        return (void*) a;
    }

    /// <summary>
    /// Same release-then-optional-delete sequence as DeleteInvalidArgument, applied to a
    /// range_error.
    /// </summary>
    internal static void* DeleteRangeError(std.range_error* a, uint A_0)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        if ((A_0 & 1) != 0)
        {
            delete((void*) a, 8);
        }
        return (void*) a;
    }

    /// <summary>
    /// Zeros both 32-bit fields; with offset 4 at zero, DestroyBadWeakPtr skips the release.
    /// </summary>
    internal static std.bad_weak_ptr* BadWeakPtrInit(std.bad_weak_ptr* a)
    {
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Compares only the raw pointers. CountryIteratorInit never stores the container, so iterators
    /// into different vectors compare equal whenever they point at the same address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CountryIteratorEquals(std.CountryCodeIterator* a, std.CountryCodeIterator* _Right)
    {
        return *(int*) a == *(int*) _Right ? true : false;
    }

    /// <summary>
    /// Stores just the element pointer; _Pvector is ignored.
    /// </summary>
    internal static std.CountryCodeIterator* CountryIteratorInit(std.CountryCodeIterator* a, xRD.eCountryPhoneCode* _Parg, std._Container_base0* _Pvector)
    {
        *(int*) a = (int) _Parg;
        return a;
    }

    /// <summary>
    /// CountryValLast and CountryValFirst return the addresses of the pointer fields at offsets 4
    /// and 0, so callers can write the range bounds through them.
    /// </summary>
    internal static xRD.eCountryPhoneCode** CountryValLast(std.CountryCodeVectorVal* a)
    {
        return (xRD.eCountryPhoneCode**) ((sbyte*) a + 4);
    }

    internal static xRD.eCountryPhoneCode** CountryValFirst(std.CountryCodeVectorVal* a)
    {
        return (xRD.eCountryPhoneCode**) a;
    }

    /// <summary>
    /// The value object begins with its storage, so the same address is returned under the storage
    /// type.
    /// </summary>
    internal static std.VectorStorage* CountryValStorage(std.CountryCodeVectorVal* a)
    {
        return (std.VectorStorage*) a;
    }

    internal static void DestroyBadWeakPtr(std.bad_weak_ptr* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    /// <summary>
    /// Reads the object pointer from the pair's first field; the control-block pointer at offset 4
    /// is not consulted.
    /// </summary>
    internal static xClientWithEmailAPI.eRDLogoutHandler* LogoutHandlerPtrGet(std.LogoutHandlerPtrBase* a)
    {
        return (xClientWithEmailAPI.eRDLogoutHandler*) *(int*) a;
    }

    internal static xClientWithEmailAPI.eRDStateHandler* StateHandlerPtrGet(std.StateHandlerPtrBase* a)
    {
        return (xClientWithEmailAPI.eRDStateHandler*) *(int*) a;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored 32-bit value and casts its target. The value must come
    /// from LogoutRootAlloc or LogoutRootInit and must not have been freed: a zero value, as left
    /// by LogoutRootFree, makes the conversion to GCHandle throw.
    /// </summary>
    [SecuritySafeCritical]
    internal static xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs> LogoutRootTarget(LogoutListenerRoot* a)
    {
        var t1 = new IntPtr(*(int*) a);
        var t2 = (GCHandle) t1;
        return (xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs>) t2.Target;
    }

    /// <summary>
    /// Changes what the existing handle points at instead of allocating a new handle, so the 32-bit
    /// slot keeps its value. The previous target is neither disposed nor freed here.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static LogoutListenerRoot* LogoutRootSetTarget(LogoutListenerRoot* a, xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs> t)
    {
        var t1 = new IntPtr(*(int*) a);
        var t2 = (GCHandle) t1;
        t2.Target = (object) t;
        return a;
    }

    /// <summary>
    /// Frees the GCHandle and zeros the slot. After this, any Target or SetTarget call on the root
    /// fails until a new handle is allocated.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void LogoutRootFree(LogoutListenerRoot* a)
    {
        var t1 = new IntPtr(*(int*) a);
        var t2 = (GCHandle) t1;
        t2.Free();
        *(int*) a = 0;
    }

    /// <summary>
    /// Allocates a handle for t and records its value; a handle already in the slot is overwritten
    /// without being freed.
    /// </summary>
    internal static LogoutListenerRoot* LogoutRootAlloc(LogoutListenerRoot* a, xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs> t)
    {
        var t1 = (IntPtr) GCHandle.Alloc((object) t);
        *(int*) a = (int) t1;
        return a;
    }

    /// <summary>
    /// The inverse of LogoutRootIsEmpty: true while the handle points at a listener.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LogoutRootHasValue(msclr.LogoutListenerAutoRoot* a)
    {
        return LogoutRootTarget((LogoutListenerRoot*) a) != null ? true : false;
    }

    /// <summary>
    /// Behaves exactly like AssignLogoutRoot: it goes through ResetLogoutRoot and returns the root.
    /// </summary>
    internal static msclr.LogoutListenerAutoRoot* ReplaceLogoutRoot(msclr.LogoutListenerAutoRoot* a, xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs> _right)
    {
        ResetLogoutRoot(a, _right);
        return a;
    }

    /// <summary>
    /// The account-root version of LogoutRootTarget, with the same requirement that the slot holds
    /// a live, unfreed handle.
    /// </summary>
    [SecuritySafeCritical]
    internal static xClientWithEmailAPI.iRDAccountListener AccountRootTarget(AccountListenerRoot* a)
    {
        var t1 = new IntPtr(*(int*) a);
        var t2 = (GCHandle) t1;
        return (xClientWithEmailAPI.iRDAccountListener) t2.Target;
    }

    /// <summary>
    /// Retargets the existing account handle in place; the old listener is left untouched.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static AccountListenerRoot* AccountRootSetTarget(AccountListenerRoot* a, xClientWithEmailAPI.iRDAccountListener t)
    {
        var t1 = new IntPtr(*(int*) a);
        var t2 = (GCHandle) t1;
        t2.Target = (object) t;
        return a;
    }

    /// <summary>
    /// Frees the account handle and zeros the slot, making later Target calls on it fail.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void AccountRootFree(AccountListenerRoot* a)
    {
        var t1 = new IntPtr(*(int*) a);
        var t2 = (GCHandle) t1;
        t2.Free();
        *(int*) a = 0;
    }

    /// <summary>
    /// Allocates a new handle for the account listener, overwriting the slot without freeing any
    /// earlier handle.
    /// </summary>
    internal static AccountListenerRoot* AccountRootAlloc(AccountListenerRoot* a, xClientWithEmailAPI.iRDAccountListener t)
    {
        var t1 = (IntPtr) GCHandle.Alloc((object) t);
        *(int*) a = (int) t1;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AccountRootHasValue(msclr.AccountListenerAutoRoot* a)
    {
        return AccountRootTarget((AccountListenerRoot*) a) != null ? true : false;
    }

    /// <summary>
    /// A replacement through ResetAccountRoot, identical in effect to AssignAccountRoot.
    /// </summary>
    internal static msclr.AccountListenerAutoRoot* ReplaceAccountRoot(msclr.AccountListenerAutoRoot* a, xClientWithEmailAPI.iRDAccountListener _right)
    {
        ResetAccountRoot(a, _right);
        return a;
    }

    /// <summary>
    /// Releases the reference at offset 4 when it is nonzero. DestroyRangeError,
    /// DestroyInvalidArgument and DestroyOutOfRange below do the same on their own types.
    /// </summary>
    internal static void DestroyLengthError(std.length_error* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    internal static void DestroyRangeError(std.range_error* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    internal static void DestroyInvalidArgument(std.invalid_argument* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    internal static void DestroyOutOfRange(std.out_of_range* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    /// <summary>
    /// Like IstreamInit, this clears only the field at offset 36.
    /// </summary>
    internal static std.iostream* IostreamInit(std.iostream* a)
    {
        *(int*) ((sbyte*) a + 36) = 0;
        return a;
    }

    /// <summary>
    /// Three zeroed words, first, last and end of storage, the same layout EntryVectorInit clears.
    /// </summary>
    internal static std.EntryVectorPair* EntryVectorPairInit(std.EntryVectorPair* a)
    {
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        *(int*) ((sbyte*) a + 8) = 0;
        return a;
    }

    /// <summary>
    /// The argument order matters: the source record goes to ggx first and the destination second,
    /// followed by two zeros.
    /// </summary>
    internal static void CopyBlock(BufferRecord* a, BufferRecord* _src)
    {
        ggx((BufferRecordBase*) _src, (BufferRecordBase*) a, 0, 0);
        return;
    }

    /// <summary>
    /// Tests only the object pointer at offset 0, so a pair with a control block but no object
    /// reads as empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LogoutHandlerPtrHasValue(std.LogoutHandlerPtr* a)
    {
        return *(int*) a != 0 ? true : false;
    }

    /// <summary>
    /// With both words zero, the pair is empty and LogoutHandlerPtrHasValue returns false.
    /// </summary>
    internal static std.LogoutHandlerPtr* LogoutHandlerPtrInit(std.LogoutHandlerPtr* a)
    {
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Like LogoutHandlerPtrHasValue, this looks only at the object pointer at offset 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool StateHandlerPtrHasValue(std.StateHandlerPtr* a)
    {
        return *(int*) a != 0 ? true : false;
    }

    internal static std.StateHandlerPtr* StateHandlerPtrInit(std.StateHandlerPtr* a)
    {
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Same nonzero-guarded release at offset 4 as the other exception Destroy helpers.
    /// </summary>
    internal static void DestroyBadCast(std.bad_cast* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    /// <summary>
    /// Account pairs follow the same rule: a nonzero object pointer at offset 0 means a value is
    /// held.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AccountPtrHasValue(std.AccountPtr* a)
    {
        return *(int*) a != 0 ? true : false;
    }

    internal static std.AccountPtr* AccountPtrInit(std.AccountPtr* a)
    {
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        return a;
    }

    internal static std.LogoutHandlerPtrBase* LogoutHandlerPtrBaseInit(std.LogoutHandlerPtrBase* a)
    {
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        return a;
    }

    internal static std.StateHandlerPtrBase* StateHandlerPtrBaseInit(std.StateHandlerPtrBase* a)
    {
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Releases the offset 4 reference when it is set, as in DestroyBadAlloc.
    /// </summary>
    internal static void DestroyBadArrayNewLength(std.bad_array_new_length* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    internal static void DestroyBadTypeid(std.bad_typeid* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    internal static void DestroyBadException(std.bad_exception* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    /// <summary>
    /// The same guarded release, applied to a logic_error.
    /// </summary>
    internal static void DestroyLogicError(std.logic_error* a)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (t1 != 0)
        {
            ReleaseReference(t1);
        }
        return;
    }

    /// <summary>
    /// The storage sits at the start of the holder, so the cast returns the same address.
    /// </summary>
    internal static std.VectorStorage* VectorHolderStorage(std.VectorHolder* a)
    {
        return (std.VectorStorage*) a;
    }

    /// <summary>
    /// Does nothing; the iterators carry only a pointer, with no container to compare.
    /// </summary>
    internal static void CountryIteratorCompat(std.CountryCodeIterator* a, std.CountryCodeIterator* _Right)
    {
        return;
    }

    /// <summary>
    /// Swaps in a new listener only when it is a different object by reference. If the old one is
    /// non-null and implements IDisposable, it is disposed before the handle is retargeted. Passing
    /// the same listener again leaves everything untouched; passing null disposes the old listener
    /// and leaves the root empty.
    /// </summary>
    internal static void ResetLogoutRoot(msclr.LogoutListenerAutoRoot* a, xClientWithEmailAPI.iListener<xClientWithEmailAPI.LogoutCompleteEventArgs> _new_ptr)
    {
        if ((object) LogoutRootTarget((LogoutListenerRoot*) a) != (object) _new_ptr)
        {
            if (LogoutRootTarget((LogoutListenerRoot*) a) != null ? true : false)
            {
                var t1 = (object) LogoutRootTarget((LogoutListenerRoot*) a) as IDisposable;
                if (t1 != null ? true : false)
                {
                    t1.Dispose();
                }
            }
            LogoutRootSetTarget((LogoutListenerRoot*) a, _new_ptr);
        }
    }

    /// <summary>
    /// The account version of ResetLogoutRoot, in the same order: compare by reference, dispose the
    /// old listener if it is disposable, then retarget the existing handle.
    /// </summary>
    internal static void ResetAccountRoot(msclr.AccountListenerAutoRoot* a, xClientWithEmailAPI.iRDAccountListener _new_ptr)
    {
        if ((object) AccountRootTarget((AccountListenerRoot*) a) != (object) _new_ptr)
        {
            if (AccountRootTarget((AccountListenerRoot*) a) != null ? true : false)
            {
                var t1 = (object) AccountRootTarget((AccountListenerRoot*) a) as IDisposable;
                if (t1 != null ? true : false)
                {
                    t1.Dispose();
                }
            }
            AccountRootSetTarget((AccountListenerRoot*) a, _new_ptr);
        }
    }

    /// <summary>
    /// Exchanges both fields of the two pairs as raw 32-bit values, the object pointer first and
    /// then the control block at offset 4. No reference count changes, since ownership only moves
    /// between the two slots.
    /// </summary>
    internal static void SwapLogoutHandlerPtr(std.LogoutHandlerPtr* a, std.LogoutHandlerPtr* _Other)
    {
        xClientWithEmailAPI.eRDLogoutHandler* t1;
        std._Ref_count_base* t2;
        t1 = (xClientWithEmailAPI.eRDLogoutHandler*) *(int*) a;
        *(int*) a = *(int*) _Other;
        *(int*) _Other = (int) t1;
        t2 = (std._Ref_count_base*) *(int*) ((sbyte*) a + 4);
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Other + 4);
        *(int*) ((sbyte*) _Other + 4) = (int) t2;
        return;
    }

    /// <summary>
    /// The same two-field exchange, for state handler pairs.
    /// </summary>
    internal static void SwapStateHandlerPtr(std.StateHandlerPtr* a, std.StateHandlerPtr* _Other)
    {
        xClientWithEmailAPI.eRDStateHandler* t1;
        std._Ref_count_base* t2;
        t1 = (xClientWithEmailAPI.eRDStateHandler*) *(int*) a;
        *(int*) a = *(int*) _Other;
        *(int*) _Other = (int) t1;
        t2 = (std._Ref_count_base*) *(int*) ((sbyte*) a + 4);
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Other + 4);
        *(int*) ((sbyte*) _Other + 4) = (int) t2;
        return;
    }

    /// <summary>
    /// The same two-field exchange, for account pairs.
    /// </summary>
    internal static void SwapAccountPtr(std.AccountPtr* a, std.AccountPtr* _Other)
    {
        xClientWithEmail.iRDAccount* t1;
        std._Ref_count_base* t2;
        t1 = (xClientWithEmail.iRDAccount*) *(int*) a;
        *(int*) a = *(int*) _Other;
        *(int*) _Other = (int) t1;
        t2 = (std._Ref_count_base*) *(int*) ((sbyte*) a + 4);
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Other + 4);
        *(int*) ((sbyte*) _Other + 4) = (int) t2;
        return;
    }

    /// <summary>
    /// The same exchange on the base pair layout, which has the same two offsets.
    /// </summary>
    internal static void SwapLogoutHandlerPtrBase(std.LogoutHandlerPtrBase* a, std.LogoutHandlerPtrBase* _Right)
    {
        xClientWithEmailAPI.eRDLogoutHandler* t1;
        std._Ref_count_base* t2;
        t1 = (xClientWithEmailAPI.eRDLogoutHandler*) *(int*) a;
        *(int*) a = *(int*) _Right;
        *(int*) _Right = (int) t1;
        t2 = (std._Ref_count_base*) *(int*) ((sbyte*) a + 4);
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Right + 4);
        *(int*) ((sbyte*) _Right + 4) = (int) t2;
        return;
    }

    internal static void SwapStateHandlerPtrBase(std.StateHandlerPtrBase* a, std.StateHandlerPtrBase* _Right)
    {
        xClientWithEmailAPI.eRDStateHandler* t1;
        std._Ref_count_base* t2;
        t1 = (xClientWithEmailAPI.eRDStateHandler*) *(int*) a;
        *(int*) a = *(int*) _Right;
        *(int*) _Right = (int) t1;
        t2 = (std._Ref_count_base*) *(int*) ((sbyte*) a + 4);
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Right + 4);
        *(int*) ((sbyte*) _Right + 4) = (int) t2;
        return;
    }

    internal static void SwapAccountPtrBase(std.AccountPtrBase* a, std.AccountPtrBase* _Right)
    {
        xClientWithEmail.iRDAccount* t1;
        std._Ref_count_base* t2;
        t1 = (xClientWithEmail.iRDAccount*) *(int*) a;
        *(int*) a = *(int*) _Right;
        *(int*) _Right = (int) t1;
        t2 = (std._Ref_count_base*) *(int*) ((sbyte*) a + 4);
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Right + 4);
        *(int*) ((sbyte*) _Right + 4) = (int) t2;
        return;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static std.VectorStorage* PassStorage(std.VectorStorage* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// A_0 only selects this overload; the three words are zeroed as in EntryVectorInit.
    /// </summary>
    internal static std.EntryCompressedPair* EntryCompressedPairInit(std.EntryCompressedPair* a, std._Zero_then_variadic_args_t A_0)
    {
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        *(int*) ((sbyte*) a + 8) = 0;
        return a;
    }

    /// <summary>
    /// Exchanges two raw handler pointers; unlike SwapLogoutHandlerPtr, no control-block field is
    /// involved.
    /// </summary>
    internal static void SwapLogoutHandlerRaw(xClientWithEmailAPI.eRDLogoutHandler** _Left, xClientWithEmailAPI.eRDLogoutHandler** _Right)
    {
        xClientWithEmailAPI.eRDLogoutHandler* t1;
        t1 = (xClientWithEmailAPI.eRDLogoutHandler*) *(int*) _Left;
        *(int*) _Left = *(int*) _Right;
        *(int*) _Right = (int) t1;
        return;
    }

    internal static void SwapStateHandlerRaw(xClientWithEmailAPI.eRDStateHandler** _Left, xClientWithEmailAPI.eRDStateHandler** _Right)
    {
        xClientWithEmailAPI.eRDStateHandler* t1;
        t1 = (xClientWithEmailAPI.eRDStateHandler*) *(int*) _Left;
        *(int*) _Left = *(int*) _Right;
        *(int*) _Right = (int) t1;
        return;
    }

    internal static void SwapAccountRaw(xClientWithEmail.iRDAccount** _Left, xClientWithEmail.iRDAccount** _Right)
    {
        xClientWithEmail.iRDAccount* t1;
        t1 = (xClientWithEmail.iRDAccount*) *(int*) _Left;
        *(int*) _Left = *(int*) _Right;
        *(int*) _Right = (int) t1;
        return;
    }

    /// <summary>
    /// Both words are zeroed, so DestroyBadCast finds no reference to release.
    /// </summary>
    internal static std.bad_cast* BadCastInit(std.bad_cast* a)
    {
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        return a;
    }

    /// <summary>
    /// The handler object lives 12 bytes into the counted block; the returned pointer points inside
    /// that block, not at a separate allocation.
    /// </summary>
    internal static xClientWithEmailAPI.eRDLogoutHandler* LogoutRefCountObject(std.LogoutHandlerRefCount* a)
    {
        return (xClientWithEmailAPI.eRDLogoutHandler*) ((sbyte*) a + 12);
    }

    internal static xClientWithEmailAPI.eRDStateHandler* StateRefCountObject(std.StateHandlerRefCount* a)
    {
        return (xClientWithEmailAPI.eRDStateHandler*) ((sbyte*) a + 12);
    }

    internal static std.EntryIterator* EntryIteratorInit(std.EntryIterator* a)
    {
        *(int*) a = 0;
        return a;
    }

    internal static std.EntryVectorData* EntryVectorDataInit(std.EntryVectorData* a)
    {
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        *(int*) ((sbyte*) a + 8) = 0;
        return a;
    }

    /// <summary>
    /// Counts 8-byte entries as (last - first) &gt;&gt; 3. Example: first at 1000 and last at 1024
    /// are 24 bytes apart, giving 3 entries.
    /// </summary>
    internal static uint EntryVectorSize(std.EntryVector* a)
    {
        return (uint) (*(int*) ((sbyte*) a + 4) - *(int*) a >> 3);
    }

    /// <summary>
    /// Grows only when the request exceeds the current capacity, (end - first) &gt;&gt; 3; a
    /// request that is smaller or equal leaves the vector alone. For requests above 536870911, ghp
    /// is called before ghr is reached.
    /// </summary>
    internal static void EntryVectorReserve(std.EntryVector* a, uint _Newcapacity)
    {
        if (_Newcapacity > (uint) (*(int*) ((sbyte*) a + 8) - *(int*) a >> 3))
        {
            if (_Newcapacity > 536870911)
            {
                ghp();
            }
            ghr(a, _Newcapacity);
        }
    }

    /// <summary>
    /// Nothing to set up; the allocator holds no fields.
    /// </summary>
    internal static std.EntryAllocator* EntryAllocatorInit(std.EntryAllocator* a)
    {
        return a;
    }

    /// <summary>
    /// Copies both words from _Right and then zeros _Right, so only a holds the object and control
    /// block afterwards, with no count change.
    /// </summary>
    internal static std.LogoutHandlerPtr* MoveLogoutHandlerPtr(std.LogoutHandlerPtr* a, std.LogoutHandlerPtr* _Right)
    {
        *(int*) a = *(int*) _Right;
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Right + 4);
        *(int*) _Right = 0;
        *(int*) ((sbyte*) _Right + 4) = 0;
        return a;
    }

    internal static std.StateHandlerPtr* MoveStateHandlerPtr(std.StateHandlerPtr* a, std.StateHandlerPtr* _Right)
    {
        *(int*) a = *(int*) _Right;
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Right + 4);
        *(int*) _Right = 0;
        *(int*) ((sbyte*) _Right + 4) = 0;
        return a;
    }

    /// <summary>
    /// Empty; there is no iterator bookkeeping to update for the given range.
    /// </summary>
    internal static void EntryVectorOrphan(std.EntryVector* a, std.Entry* A_0, std.Entry* A_1)
    {
        return;
    }

    /// <summary>
    /// 536870911 times 8 is 4294967288, the largest multiple of 8 that fits in a uint, so any count
    /// up to this keeps the byte size computed with &lt;&lt; 3 from wrapping.
    /// </summary>
    internal static uint EntryVectorMaxSize(std.EntryVector* a)
    {
        return 536870911;
    }

    internal static uint EntryAllocatorMaxSize(std.EntryAllocator* A_0)
    {
        return 536870911;
    }

    /// <summary>
    /// The allocator occupies the start of the pair, so the pair's own address serves as the
    /// allocator.
    /// </summary>
    internal static std.EntryAllocator* EntryVectorPairAllocator(std.EntryVectorPair* a)
    {
        return (std.EntryAllocator*) a;
    }

    /// <summary>
    /// Passes the range and destination to gim, with the vector's address used as the allocator.
    /// EntryVectorMoveRangeTagged does the same, and EntryVectorMoveRangeResult also returns gim's
    /// result.
    /// </summary>
    internal static void EntryVectorMoveRange(std.EntryVector* a, std.Entry* _First, std.Entry* _Last, std.Entry* _Dest)
    {
        gim(_First, _Last, _Dest, (std.EntryAllocator*) a);
    }

    internal static std.Entry* EntryAllocatorAllocate(std.EntryAllocator* a, uint _Count)
    {
        var t1 = _Count << 3;
        if (_Count > 536870911)
        {
            t1 = uint.MaxValue;
        }
        else if (t1 < 4096)
        {
            if (t1 != 0)
            {
                return (std.Entry*) @new(t1);
            }
            else
            {
                return null;
            }
        }
        return (std.Entry*) eii(t1);
    }

    internal static std.EntryAllocator* EntryCompressedPairAllocator(std.EntryCompressedPair* a)
    {
        return (std.EntryAllocator*) a;
    }

    internal static void EntryVectorMoveRangeTagged(std.EntryVector* a, std.Entry* _First, std.Entry* _Last, std.Entry* _Dest, std.GeneralPtrIteratorTag __unnamed003)
    {
        gim(_First, _Last, _Dest, (std.EntryAllocator*) a);
    }

    /// <summary>
    /// Stores the object and control-block pointers as given, overwriting the old pair without
    /// releasing it; no reference count is touched here.
    /// </summary>
    internal static void SetStateHandlerPtr(std.StateHandlerPtr* a, xClientWithEmailAPI.eRDStateHandler* _Px, std._Ref_count_base* _Rx)
    {
        *(int*) a = (int) _Px;
        *(int*) ((sbyte*) a + 4) = (int) _Rx;
        return;
    }

    internal static void SetLogoutHandlerPtr(std.LogoutHandlerPtr* a, xClientWithEmailAPI.eRDLogoutHandler* _Px, std._Ref_count_base* _Rx)
    {
        *(int*) a = (int) _Px;
        *(int*) ((sbyte*) a + 4) = (int) _Rx;
        return;
    }

    /// <summary>
    /// Returns its argument unchanged, like the other Forward helpers below.
    /// </summary>
    internal static xClientWithEmailAPI.eRDLogoutHandler** ForwardLogoutHandler(xClientWithEmailAPI.eRDLogoutHandler** _Arg)
    {
        return _Arg;
    }

    internal static xClientWithEmailAPI.eRDStateHandler** ForwardStateHandler(xClientWithEmailAPI.eRDStateHandler** _Arg)
    {
        return _Arg;
    }

    internal static xClientWithEmail.iRDAccount** ForwardAccount(xClientWithEmail.iRDAccount** _Arg)
    {
        return _Arg;
    }

    internal static std.LogoutHandlerPtr* ForwardLogoutHandlerPtr(std.LogoutHandlerPtr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// A move on the base layout: copy both words, then zero the source pair.
    /// </summary>
    internal static void MoveLogoutHandlerPtrBase(std.LogoutHandlerPtrBase* a, std.LogoutHandlerPtrBase* _Right)
    {
        *(int*) a = *(int*) _Right;
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Right + 4);
        *(int*) _Right = 0;
        *(int*) ((sbyte*) _Right + 4) = 0;
        return;
    }

    internal static std.StateHandlerPtr* ForwardStateHandlerPtr(std.StateHandlerPtr* _Arg)
    {
        return _Arg;
    }

    internal static void MoveStateHandlerPtrBase(std.StateHandlerPtrBase* a, std.StateHandlerPtrBase* _Right)
    {
        *(int*) a = *(int*) _Right;
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Right + 4);
        *(int*) _Right = 0;
        *(int*) ((sbyte*) _Right + 4) = 0;
        return;
    }

    /// <summary>
    /// Gives the element distance: the byte difference shifted right by 3. The shift is on a signed
    /// int, so a _Last that lies before _First yields a negative count.
    /// </summary>
    internal static int EntryDistance(std.Entry** _First, std.Entry** _Last)
    {
        return *(int*) _Last - *(int*) _First >> 3;
    }

    /// <summary>
    /// Empty: nothing in the counted block is torn down here.
    /// </summary>
    internal static void DestroyStateRefCount(std.StateHandlerRefCount* a)
    {
        return;
    }

    internal static void DestroyLogoutRefCount(std.LogoutHandlerRefCount* a)
    {
        return;
    }

    /// <summary>
    /// Writes both pointers into the base pair without adjusting any count.
    /// </summary>
    internal static void SetLogoutHandlerPtrBase(std.LogoutHandlerPtrBase* a, xClientWithEmailAPI.eRDLogoutHandler* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        *(int*) a = (int) _Other_ptr;
        *(int*) ((sbyte*) a + 4) = (int) _Other_rep;
        return;
    }

    internal static void SetStateHandlerPtrBase(std.StateHandlerPtrBase* a, xClientWithEmailAPI.eRDStateHandler* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        *(int*) a = (int) _Other_ptr;
        *(int*) ((sbyte*) a + 4) = (int) _Other_rep;
        return;
    }

    /// <summary>
    /// The begin iterator takes the first pointer at offset 0.
    /// </summary>
    internal static std.EntryIterator* EntryVectorBegin(std.EntryVector* a, std.EntryIterator* s)
    {
        *(int*) s = *(int*) a;
        return s;
    }

    /// <summary>
    /// Forwards to EntryVectorEmplaceBack and discards the returned slot.
    /// </summary>
    internal static void EntryVectorPushBack(std.EntryVector* a, std.Entry* _Val)
    {
        EntryVectorEmplaceBack(a, _Val);
        return;
    }

    /// <summary>
    /// Offset 8 is end of storage and offset 4 the current last. When they differ there is room,
    /// and the entry is moved straight into place. When they are equal the vector is full, and gjn
    /// receives the vector, the last position and the value.
    /// </summary>
    internal static std.Entry* EntryVectorEmplaceBack(std.EntryVector* a, std.Entry* s)
    {
        var t1 = (uint) *(int*) ((sbyte*) a + 4);
        if (*(int*) ((sbyte*) a + 8) != (int) t1)
        {
            return EntryVectorEmplaceInPlace(a, s);
        }
        var t2 = (int) t1;
        return gjn(a, t2, s);
    }

    /// <summary>
    /// Builds the new entry at the current last position: zero both words, copy both words from s,
    /// then zero s so the moved-from entry no longer holds them. last then advances by one 8-byte
    /// entry, and the old last, now the new element's address, is returned. The caller must already
    /// know that last differs from end of storage.
    /// </summary>
    internal static std.Entry* EntryVectorEmplaceInPlace(std.EntryVector* a, std.Entry* s)
    {
        std.Entry* t1;
        int t2;
        t1 = (std.Entry*) *(int*) ((sbyte*) a + 4);
        *(int*) t1 = 0;
        *(int*) ((sbyte*) t1 + 4) = 0;
        *(int*) t1 = *(int*) s;
        *(int*) ((sbyte*) t1 + 4) = *(int*) ((sbyte*) s + 4);
        *(int*) s = 0;
        *(int*) ((sbyte*) s + 4) = 0;
        t2 = *(int*) ((sbyte*) a + 4);
        *(int*) ((sbyte*) a + 4) = t2 + 8;
        return (std.Entry*) t2;
    }

    /// <summary>
    /// Moves the pointer by _Off entries of 8 bytes each: _Off = 2 adds 16 bytes, and a negative
    /// offset moves backward.
    /// </summary>
    internal static std.EntryIterator* EntryIteratorAdvance(std.EntryIterator* a, int _Off)
    {
        *(int*) a = *(int*) a + (_Off << 3);
        return a;
    }

    /// <summary>
    /// True when last and end of storage differ, which is the condition under which
    /// EntryVectorEmplaceBack takes the in-place path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EntryVectorHasSpare(std.EntryVector* a)
    {
        return *(int*) ((sbyte*) a + 8) != *(int*) ((sbyte*) a + 4) ? true : false;
    }

    /// <summary>
    /// No check is made; any offset is accepted.
    /// </summary>
    internal static void EntryIteratorVerifyOffset(std.EntryIterator* a, int _Off)
    {
        return;
    }

    /// <summary>
    /// Does nothing for this handler type; EnableSharedLogoutHandler and the tagged variants below
    /// are empty as well.
    /// </summary>
    internal static void EnableSharedStateHandler(std.StateHandlerPtr* _This, xClientWithEmailAPI.eRDStateHandler* _Ptr)
    {
        return;
    }

    internal static void EnableSharedLogoutHandler(std.LogoutHandlerPtr* _This, xClientWithEmailAPI.eRDLogoutHandler* _Ptr)
    {
        return;
    }

    /// <summary>
    /// Returns the pointer unchanged; RewrapEntry and ForwardEntry do the same.
    /// </summary>
    internal static std.Entry* UnfancyEntry(std.Entry* _Ptr)
    {
        return _Ptr;
    }

    internal static std.Entry* RewrapEntry(std.Entry* _Src, int __unnamed001)
    {
        return _Src;
    }

    internal static std.Entry* ForwardEntry(std.Entry* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Writes the raw pointer back into the iterator slot.
    /// </summary>
    internal static void SeekEntryIterator(std.Entry** _It, std.Entry* _UIt)
    {
        *(int*) _It = (int) _UIt;
        return;
    }

    internal static std.EntryVectorData* ForwardEntryVectorData(std.EntryVectorData* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Move-constructs at _Ptr with the same zero, copy, clear-source sequence as
    /// EntryVectorEmplaceInPlace; the allocator argument is unused.
    /// </summary>
    internal static void ConstructEntry(std.EntryAllocator* __unnamed000, std.Entry* _Ptr, std.Entry* a)
    {
        *(int*) _Ptr = 0;
        *(int*) ((sbyte*) _Ptr + 4) = 0;
        *(int*) _Ptr = *(int*) a;
        *(int*) ((sbyte*) _Ptr + 4) = *(int*) ((sbyte*) a + 4);
        *(int*) a = 0;
        *(int*) ((sbyte*) a + 4) = 0;
        return;
    }

    /// <summary>
    /// Commits the construction: first is set equal to last, so the range DestroyEntryBackout
    /// passes to fzo becomes empty, and last is returned as the end of the built range.
    /// </summary>
    internal static std.Entry* ReleaseEntryBackout(std.EntryBackout* a)
    {
        var t1 = *(int*) ((sbyte*) a + 4);
        *(int*) a = t1;
        return (std.Entry*) t1;
    }

    /// <summary>
    /// Hands first, last and the allocator to fzo; once ReleaseEntryBackout has run, first equals
    /// last.
    /// </summary>
    internal static void DestroyEntryBackout(std.EntryBackout* a)
    {
        fzo(*(int*) a, *(int*) ((sbyte*) a + 4), *(int*) ((sbyte*) a + 8));
        return;
    }

    /// <summary>
    /// Starts with first and last both at _Dest, an empty built range, and keeps the allocator at
    /// offset 8.
    /// </summary>
    internal static std.EntryBackout* EntryBackoutInit(std.EntryBackout* a, std.Entry* _Dest, std.EntryAllocator* _Al_)
    {
        *(int*) a = (int) _Dest;
        *(int*) ((sbyte*) a + 4) = (int) _Dest;
        *(int*) ((sbyte*) a + 8) = (int) _Al_;
        return a;
    }

    /// <summary>
    /// Grows the capacity by half, t1 + t1 / 2, unless that would pass 536870911, in which case
    /// exactly _Newsize is returned; otherwise the larger of the grown capacity and _Newsize wins.
    /// Examples: capacity 10 with need 11 gives 15; capacity 0 with need 1 gives 1; capacity 4 with
    /// need 9 gives 9.
    /// </summary>
    internal static uint EntryVectorCalculateGrowth(std.EntryVector* a, uint _Newsize)
    {
        var t1 = (uint) (*(int*) ((sbyte*) a + 8) - *(int*) a >> 3);
        if (t1 > (536870911 - (t1 >> 1)))
        {
            return _Newsize;
        }
        var t2 = (uint) (t1 + (t1 >> 1));
        if (t2 >= _Newsize)
        {
            return t2;
        }
        else
        {
            return _Newsize;
        }
    }

    internal static std.Entry* EntryVectorMoveRangeResult(std.EntryVector* a, std.Entry* _First, std.Entry* _Last, std.Entry* _Dest)
    {
        return gim(_First, _Last, _Dest, (std.EntryAllocator*) a);
    }

    /// <summary>
    /// Copies both words from _Right and then clears _Right, leaving a as the only holder.
    /// </summary>
    internal static std.Entry* MoveEntry(std.Entry* a, std.Entry* _Right)
    {
        *(int*) a = *(int*) _Right;
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Right + 4);
        *(int*) _Right = 0;
        *(int*) ((sbyte*) _Right + 4) = 0;
        return a;
    }

    internal static void EnableSharedStateTagged(std.StateHandlerPtr* A_0, xClientWithEmailAPI.eRDStateHandler* A_1, std.SharedFromThisTag A_2)
    {
        return;
    }

    internal static void EnableSharedLogoutTagged(std.LogoutHandlerPtr* A_0, xClientWithEmailAPI.eRDLogoutHandler* A_1, std.SharedFromThisTag A_2)
    {
        return;
    }

    /// <summary>
    /// Moves s into the backout's last position and advances last by 8 bytes. From first to last
    /// then spans every entry built so far, which is the range DestroyEntryBackout hands to fzo.
    /// </summary>
    internal static void EmplaceEntryBackout(std.EntryBackout* a, std.Entry* s)
    {
        std.Entry* t1;
        t1 = (std.Entry*) *(int*) ((sbyte*) a + 4);
        *(int*) t1 = 0;
        *(int*) ((sbyte*) t1 + 4) = 0;
        *(int*) t1 = *(int*) s;
        *(int*) ((sbyte*) t1 + 4) = *(int*) ((sbyte*) s + 4);
        *(int*) s = 0;
        *(int*) ((sbyte*) s + 4) = 0;
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) a + 4) + 8;
        return;
    }

    /// <summary>
    /// The same copy-then-zero move, applied to an account shared pointer.
    /// </summary>
    internal static void MoveAccountSharedPtr(std.AccountSharedPtr* a, std.AccountSharedPtr* _Right)
    {
        *(int*) a = *(int*) _Right;
        *(int*) ((sbyte*) a + 4) = *(int*) ((sbyte*) _Right + 4);
        *(int*) _Right = 0;
        *(int*) ((sbyte*) _Right + 4) = 0;
        return;
    }

    /// <summary>
    /// Returns a pointer to the smaller value, comparing as unsigned; on a tie x is returned.
    /// Example: *x = 5 and *y = 3 returns y.
    /// </summary>
    internal static uint* MinSize(uint* x, uint* y)
    {
        uint* t1;
        if ((uint) *(int*) x > (uint) *(int*) y)
        {
            t1 = y;
        }
        else
        {
            t1 = x;
        }
        return t1;
    }

    /// <summary>
    /// The listener root lives 4 bytes into the handler; glw receives that address and the
    /// listener.
    /// </summary>
    internal static void RemoveHandlerInit(xClientWithEmailAPI.eRDRemoveHandler* a, xClientWithEmailAPI.iListener<xClientWithEmailAPI.RDRemoveCompleteEventArgs> _listener)
    {
        glw((msclr.RemoveListenerAutoRoot*) ((sbyte*) a + 4), _listener);
    }

    /// <summary>
    /// Works on the same root at offset 4: calls glg on it, then glh with null.
    /// </summary>
    internal static void RemoveHandlerDestroy(xClientWithEmailAPI.eRDRemoveHandler* a)
    {
        var t1 = (msclr.RemoveListenerAutoRoot*) ((sbyte*) a + 4);
        glg((RemoveListenerRoot*) t1);
        glh((RemoveListenerRoot*) t1, null);
    }

    /// <summary>
    /// Reads the root at offset 8 and does nothing when glg returns null there. Otherwise fwf
    /// converts the service name for the event arguments, and the event is raised on the object glg
    /// returns.
    /// </summary>
    internal static void RemoveHandlerComplete(xClientWithEmailAPI.eRDRemoveHandler* a, std.wstring* serviceName)
    {
        var t1 = (xClientWithEmailAPI.eRDRemoveHandler*) ((sbyte*) a + 8);
        if (glg((RemoveListenerRoot*) t1) != null ? true : false)
        {
            xClientWithEmailAPI.RDRemoveCompleteEventArgs t2;
            t2 = new xClientWithEmailAPI.RDRemoveCompleteEventArgs(fwf(serviceName));
            glg((RemoveListenerRoot*) t1).RaiseEvent(t2);
        }
    }
}
