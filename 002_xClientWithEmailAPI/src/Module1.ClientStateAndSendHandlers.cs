/*
 * Keeps managed listeners and native handler pointers in raw 32-bit memory words. Listener slots
 * hold one word that is a GCHandle. Alloc or Construct creates that handle, Get and Set read or
 * replace its Target, and Reset disposes an old IDisposable target before replacing it. Release
 * hands the target out and clears it, and Free releases the handle and zeroes the word.
 * Shared-pointer pairs are eight bytes: an object pointer at offset 0 and a reference-count block
 * at offset 4. Init zeroes them, Swap and Move exchange or transfer them, Release or Delete pass
 * the block to ReleaseReference, and iterator helpers walk arrays of these pairs.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using msclr;
using std;
using xClientInterfaces;
using xClientInterfaces.Client;
using xClientWithEmail;
using xClientWithEmailAPI;
using xRD;

internal partial class Module1
{
	/// <summary>
	/// Hands the current CheckEmailsAccess listener to the caller and empties the slot without
	/// disposing it, so the caller now decides the listener's lifetime; the GCHandle itself stays
	/// allocated, so Set or Reset can fill the slot again.
	/// </summary>
	internal static unsafe iListener<CheckEmailsAccessByLinkEventArgs> ReleaseCheckEmailsAccessListener(aip* self)
	{
		iListener<CheckEmailsAccessByLinkEventArgs> listener = GetCheckEmailsAccessRootTarget((ait*)self);
		// The read comes first so that the returned reference is the one that was stored; only
		// Target is cleared, so the handle word stays valid for later Get calls.
		SetCheckEmailsAccessRootTarget((ait*)self, null);
		return listener;
	}

	/// <summary>
	/// True when the handle's Target is null, which is the case after Release or when Construct was
	/// given null; the handle word itself must still hold a live handle.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCheckEmailsAccessListenerEmpty(aip* self)
	{
		return (byte)((GetCheckEmailsAccessRootTarget((ait*)self) == null) ? 1 : 0) != 0;
	}

	internal static unsafe iListener<CheckEmailsAccessByLinkEventArgs> GetCheckEmailsAccessListener(aip* self)
	{
		return GetCheckEmailsAccessRootTarget((ait*)self);
	}

	/// <summary>
	/// Goes through ResetCheckEmailsAccessListener, so assigning a different listener disposes an
	/// IDisposable predecessor, while assigning the one already stored changes nothing.
	/// </summary>
	internal static unsafe aip* AssignCheckEmailsAccessListener(aip* self, iListener<CheckEmailsAccessByLinkEventArgs>  _right)
	{
		ResetCheckEmailsAccessListener(self, _right);
		return self;
	}

	/// <summary>
	/// Allocates a fresh GCHandle, which keeps the listener reachable while only native memory
	/// refers to it, and writes the handle value as the slot's first word. Any handle already in
	/// that word is overwritten, not freed, so call this only on a fresh slot or one that has
	/// passed through Free.
	/// </summary>
	internal static unsafe aip* ConstructCheckEmailsAccessListener(aip* self, iListener<CheckEmailsAccessByLinkEventArgs>  _ptr)
	{
		// The handle value is narrowed to a 32-bit int; GetCheckEmailsAccessRootTarget widens it
		// back to IntPtr to rebuild the GCHandle.
		IntPtr handle = (IntPtr)GCHandle.Alloc(_ptr);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	/// <summary>
	/// Client-state counterpart of ReleaseCheckEmailsAccessListener: returns the target and sets it
	/// to null with no Dispose and no Free.
	/// </summary>
	internal static unsafe iListener<ClientStateChangeEventArgs> ReleaseClientStateListener(aiq* self)
	{
		iListener<ClientStateChangeEventArgs> listener = GetClientStateRootTarget((aiu*)self);
		SetClientStateRootTarget((aiu*)self, null);
		return listener;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsClientStateListenerEmpty(aiq* self)
	{
		return (byte)((GetClientStateRootTarget((aiu*)self) == null) ? 1 : 0) != 0;
	}

	internal static unsafe iListener<ClientStateChangeEventArgs> GetClientStateListener(aiq* self)
	{
		return GetClientStateRootTarget((aiu*)self);
	}

	/// <summary>
	/// Delegates to ResetClientStateListener, so the dispose-on-replace rule applies here as well.
	/// </summary>
	internal static unsafe aiq* AssignClientStateListener(aiq* self, iListener<ClientStateChangeEventArgs>  _right)
	{
		ResetClientStateListener(self, _right);
		return self;
	}

	/// <summary>
	/// Same handle allocation as ConstructCheckEmailsAccessListener; a previous word in self is
	/// overwritten without being freed.
	/// </summary>
	internal static unsafe aiq* ConstructClientStateListener(aiq* self, iListener<ClientStateChangeEventArgs>  _ptr)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(_ptr);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	/// <summary>
	/// Passes the reference-count block at offset 4 to ReleaseReference, skipping the call when
	/// that word is 0 (an empty pair from InitSharedPtr or one that was moved out of); neither word
	/// is cleared and the object pointer at offset 0 is left unchanged.
	/// </summary>
	internal static unsafe void ReleaseSharedPtr(aio* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	/// <summary>
	/// Writing 0 to both words gives the empty state: Release and Delete detect it by the zero at
	/// offset 4, and HasSharedPtrTarget by the zero at offset 0.
	/// </summary>
	internal static unsafe air* InitSharedPtr(air* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Releases the reference block in the same way as ReleaseSharedPtr, then frees the pair's own
	/// eight bytes only when bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteSharedPtr(aii* self, uint flags)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
		// For example, flags 1 or 3 free the pair after releasing it, while flags 0 or 2 only
		// release the reference and leave the memory in place.
		if ((flags & 1u) != 0u)
		{
			delete(self, 8u);
		}
		return self;
	}

	internal static unsafe ais* InitSharedPtr(ais* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	internal static unsafe void* DeleteSharedPtr(aig* self, uint flags)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
		if ((flags & 1u) != 0u)
		{
			delete(self, 8u);
		}
		return self;
	}

	internal static unsafe aie* InitSharedPtr(aie* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	internal static unsafe void ReleaseSharedPtr(ais* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe void ReleaseSharedPtr(air* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	/// <summary>
	/// Reads the object pointer at offset 0 without touching the reference block, so the returned
	/// pointer is not counted and should not outlive this pair's reference.
	/// </summary>
	internal static unsafe eClientCheckEmailsAccessHandler* GetCheckEmailsAccessHandler(air* self)
	{
		return (eClientCheckEmailsAccessHandler*)*(int*)self;
	}

	/// <summary>
	/// Tests only the object pointer at offset 0; the reference block at offset 4 is not consulted.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasSharedPtrTarget(aig* self)
	{
		return (byte)((*(int*)self != 0) ? 1 : 0) != 0;
	}

	internal static unsafe aig* InitSharedPtr(aig* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	internal static unsafe eClientStateHandler* GetClientStateHandler(aie* self)
	{
		return (eClientStateHandler*)*(int*)self;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the stored 32-bit word and returns its Target as the listener
	/// interface; a null Target comes back as null. The word must hold a live handle from Alloc or
	/// Construct.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe iListener<CheckEmailsAccessByLinkEventArgs> GetCheckEmailsAccessRootTarget(ait* self)
	{
		return (iListener<CheckEmailsAccessByLinkEventArgs>)((GCHandle)(IntPtr)(*(int*)self)).Target;
	}

	/// <summary>
	/// Replaces what the existing handle refers to instead of allocating a new one, so the stored
	/// word never changes. Although handle is a local copy of the struct, setting Target writes to
	/// the runtime's handle entry, so the change is seen through the stored word. Passing null
	/// keeps the handle allocated but no longer keeps the old listener alive.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ait* SetCheckEmailsAccessRootTarget(ait* self, iListener<CheckEmailsAccessByLinkEventArgs>  _target_arg)
	{
		GCHandle handle = (GCHandle)(IntPtr)(*(int*)self);
		handle.Target = (object)_target_arg;
		return self;
	}

	/// <summary>
	/// Frees the handle and writes 0, so a later Alloc starts from an empty word; Get, Set and
	/// Reset must not be used on the slot until it is allocated again.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeCheckEmailsAccessRoot(ait* self)
	{
		((GCHandle)(IntPtr)(*(int*)self)).Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Same allocation as ConstructCheckEmailsAccessListener, through the ait view; aip pointers
	/// are cast to ait throughout this file, so both views share the same first word.
	/// </summary>
	internal static unsafe ait* AllocCheckEmailsAccessRoot(ait* self, iListener<CheckEmailsAccessByLinkEventArgs>  _source_arg)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(_source_arg);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	/// <summary>
	/// Inverse of IsCheckEmailsAccessListenerEmpty, reading the same handle Target.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasCheckEmailsAccessListener(aip* self)
	{
		return (byte)((GetCheckEmailsAccessRootTarget((ait*)self) != null) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Identical to AssignCheckEmailsAccessListener: both go through
	/// ResetCheckEmailsAccessListener.
	/// </summary>
	internal static unsafe aip* SetCheckEmailsAccessListener(aip* self, iListener<CheckEmailsAccessByLinkEventArgs>  _right)
	{
		ResetCheckEmailsAccessListener(self, _right);
		return self;
	}

	/// <summary>
	/// Client-state version of GetCheckEmailsAccessRootTarget, with the same live-handle
	/// precondition.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe iListener<ClientStateChangeEventArgs> GetClientStateRootTarget(aiu* self)
	{
		return (iListener<ClientStateChangeEventArgs>)((GCHandle)(IntPtr)(*(int*)self)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe aiu* SetClientStateRootTarget(aiu* self, iListener<ClientStateChangeEventArgs>  _target_arg)
	{
		GCHandle handle = (GCHandle)(IntPtr)(*(int*)self);
		handle.Target = (object)_target_arg;
		return self;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeClientStateRoot(aiu* self)
	{
		((GCHandle)(IntPtr)(*(int*)self)).Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Any handle already stored in self is overwritten rather than freed.
	/// </summary>
	internal static unsafe aiu* AllocClientStateRoot(aiu* self, iListener<ClientStateChangeEventArgs>  _source_arg)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(_source_arg);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasClientStateListener(aiq* self)
	{
		return (byte)((GetClientStateRootTarget((aiu*)self) != null) ? 1 : 0) != 0;
	}

	internal static unsafe aiq* SetClientStateListener(aiq* self, iListener<ClientStateChangeEventArgs>  _right)
	{
		ResetClientStateListener(self, _right);
		return self;
	}

	internal static unsafe void ReleaseSharedPtr(aii* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasSharedPtrTarget(ahz* self)
	{
		return (byte)((*(int*)self != 0) ? 1 : 0) != 0;
	}

	internal static unsafe ahz* InitSharedPtr(ahz* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	internal static unsafe void ReleaseSharedPtr(aiv* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	/// <summary>
	/// Exchanges both words of two pairs and leaves every reference count alone, so each reference
	/// only changes owner; for example, pairs (P1,R1) and (P2,R2) become (P2,R2) and (P1,R1).
	/// </summary>
	internal static unsafe void SwapSharedPtr(aig* self, aig* _Other)
	{
		eClientCheckEmailsAccessHandler* pointer = (eClientCheckEmailsAccessHandler*)*(int*)self;
		*(int*)self = *(int*)_Other;
		*(int*)_Other = (int)pointer;
		_Ref_count_base* refCount = (_Ref_count_base*)*(int*)((byte*)self + 4);
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Other + 4);
		*(int*)((byte*)_Other + 4) = (int)refCount;
	}

	/// <summary>
	/// Replaces the listener only when the new one is a different reference. An old listener that
	/// implements IDisposable is disposed before the Set below, so if Dispose throws, the disposed
	/// listener stays in the slot. Passing null disposes the old listener and leaves the slot
	/// empty.
	/// </summary>
	internal static unsafe void ResetCheckEmailsAccessListener(aip* self, iListener<CheckEmailsAccessByLinkEventArgs>  _new_ptr)
	{
		// Interface comparison is by reference, so passing the listener already stored is a no-op
		// and it is not disposed while still in use.
		if (GetCheckEmailsAccessRootTarget((ait*)self) != _new_ptr)
		{
			if (GetCheckEmailsAccessRootTarget((ait*)self) != null)
			{
				IDisposable disposable = GetCheckEmailsAccessRootTarget((ait*)self) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			SetCheckEmailsAccessRootTarget((ait*)self, (iListener<CheckEmailsAccessByLinkEventArgs>)_new_ptr);
		}
	}

	/// <summary>
	/// Same replace-and-dispose sequence as ResetCheckEmailsAccessListener, for the client-state
	/// slot.
	/// </summary>
	internal static unsafe void ResetClientStateListener(aiq* self, iListener<ClientStateChangeEventArgs>  _new_ptr)
	{
		if (GetClientStateRootTarget((aiu*)self) != _new_ptr)
		{
			if (GetClientStateRootTarget((aiu*)self) != null)
			{
				IDisposable disposable = GetClientStateRootTarget((aiu*)self) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			SetClientStateRootTarget((aiu*)self, (iListener<ClientStateChangeEventArgs>)_new_ptr);
		}
	}

	/// <summary>
	/// Same two-word exchange as SwapSharedPtr(aig*), with no reference count changed.
	/// </summary>
	internal static unsafe void SwapSharedPtr(ahz* self, ahz* _Other)
	{
		eClientStateHandler* pointer = (eClientStateHandler*)*(int*)self;
		*(int*)self = *(int*)_Other;
		*(int*)_Other = (int)pointer;
		_Ref_count_base* refCount = (_Ref_count_base*)*(int*)((byte*)self + 4);
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Other + 4);
		*(int*)((byte*)_Other + 4) = (int)refCount;
	}

	internal static unsafe void SwapSharedPtr(air* self, air* _Right)
	{
		eClientCheckEmailsAccessHandler* pointer = (eClientCheckEmailsAccessHandler*)*(int*)self;
		*(int*)self = *(int*)_Right;
		*(int*)_Right = (int)pointer;
		_Ref_count_base* refCount = (_Ref_count_base*)*(int*)((byte*)self + 4);
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)((byte*)_Right + 4) = (int)refCount;
	}

	internal static unsafe void SwapSharedPtr(aie* self, aie* _Right)
	{
		eClientStateHandler* pointer = (eClientStateHandler*)*(int*)self;
		*(int*)self = *(int*)_Right;
		*(int*)_Right = (int)pointer;
		_Ref_count_base* refCount = (_Ref_count_base*)*(int*)((byte*)self + 4);
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)((byte*)_Right + 4) = (int)refCount;
	}

	/// <summary>
	/// Swaps only two raw handler pointers; no reference block is involved.
	/// </summary>
	internal static unsafe void SwapHandlerPointers(eClientCheckEmailsAccessHandler** _Left, eClientCheckEmailsAccessHandler** _Right)
	{
		eClientCheckEmailsAccessHandler* pointer = (eClientCheckEmailsAccessHandler*)*(int*)_Left;
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)pointer;
	}

	internal static unsafe void SwapHandlerPointers(eClientStateHandler** _Left, eClientStateHandler** _Right)
	{
		eClientStateHandler* pointer = (eClientStateHandler*)*(int*)_Left;
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)pointer;
	}

	/// <summary>
	/// Returns the address 12 bytes into the block, typed as the handler; nothing is read or
	/// constructed there.
	/// </summary>
	internal static unsafe eClientCheckEmailsAccessHandler* GetCheckEmailsAccessHandlerStorage(aiw* self)
	{
		return (eClientCheckEmailsAccessHandler*)((byte*)self + 12);
	}

	internal static unsafe eClientStateHandler* GetClientStateHandlerStorage(aix* self)
	{
		return (eClientStateHandler*)((byte*)self + 12);
	}

	/// <summary>
	/// Moves a pair: both words are copied into self and the source is zeroed, so the count is
	/// neither raised nor lowered and a later Release on the source does nothing because its offset
	/// 4 is 0. Earlier contents of self are overwritten without release.
	/// </summary>
	internal static unsafe aig* MoveConstructSharedPtr(aig* self, aig* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((byte*)_Right + 4) = 0;
		return self;
	}

	internal static unsafe ahz* MoveConstructSharedPtr(ahz* self, ahz* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((byte*)_Right + 4) = 0;
		return self;
	}

	/// <summary>
	/// Writes the object pointer and reference block directly with no count change; earlier
	/// contents of self are overwritten without release.
	/// </summary>
	internal static unsafe void SetSharedPtrRep(ahz* self, eClientStateHandler* _Px, _Ref_count_base* _Rx)
	{
		*(int*)self = (int)_Px;
		*(int*)((byte*)self + 4) = (int)_Rx;
	}

	internal static unsafe void SetSharedPtrRep(aig* self, eClientCheckEmailsAccessHandler* _Px, _Ref_count_base* _Rx)
	{
		*(int*)self = (int)_Px;
		*(int*)((byte*)self + 4) = (int)_Rx;
	}

	internal static unsafe eClientCheckEmailsAccessHandler** ForwardHandlerPointer(eClientCheckEmailsAccessHandler** _Arg)
	{
		return _Arg;
	}

	internal static unsafe eClientStateHandler** ForwardHandlerPointer(eClientStateHandler** _Arg)
	{
		return _Arg;
	}

	internal static unsafe aig* ForwardSharedPtr(aig* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same transfer as MoveConstructSharedPtr, without returning self.
	/// </summary>
	internal static unsafe void MoveFromSharedPtr(air* self, air* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((byte*)_Right + 4) = 0;
	}

	internal static unsafe ahz* ForwardSharedPtr(ahz* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void MoveFromSharedPtr(aie* self, aie* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((byte*)_Right + 4) = 0;
	}

	internal static unsafe void DestroyRefCountStorage(aix* self)
	{
	}

	internal static unsafe void DestroyRefCountStorage(aiw* self)
	{
	}

	/// <summary>
	/// Stores the other pair's pointer and block exactly as given; no reference is added here, so
	/// this pair holds a counted reference only if the caller adds one.
	/// </summary>
	internal static unsafe void CopySharedPtrRep(air* self, eClientCheckEmailsAccessHandler* _Other_ptr, _Ref_count_base* _Other_rep)
	{
		*(int*)self = (int)_Other_ptr;
		*(int*)((byte*)self + 4) = (int)_Other_rep;
	}

	internal static unsafe void CopySharedPtrRep(aie* self, eClientStateHandler* _Other_ptr, _Ref_count_base* _Other_rep)
	{
		*(int*)self = (int)_Other_ptr;
		*(int*)((byte*)self + 4) = (int)_Other_rep;
	}

	internal static unsafe void EnableShared(ahz* _This, eClientStateHandler* _Ptr)
	{
	}

	internal static unsafe void EnableShared(aig* _This, eClientCheckEmailsAccessHandler* _Ptr)
	{
	}

	internal static unsafe void EnableSharedWithFlag(ahz* _Dest, eClientStateHandler* _Exset, ck _Rethrow)
	{
	}

	internal static unsafe void EnableSharedWithFlag(aig* _Dest, eClientCheckEmailsAccessHandler* _Exset, ck _Rethrow)
	{
	}

	internal static unsafe void ReleaseSharedPtr(ajq* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	/// <summary>
	/// Same release-then-optional-free sequence as DeleteSharedPtr(aii*): flags bit 0 decides
	/// whether the eight-byte pair itself is freed.
	/// </summary>
	internal static unsafe void* DeleteSharedPtr(ajs* self, uint flags)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
		if ((flags & 1u) != 0u)
		{
			delete(self, 8u);
		}
		return self;
	}

	internal static unsafe void* DeleteSharedPtr(ajr* self, uint flags)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
		if ((flags & 1u) != 0u)
		{
			delete(self, 8u);
		}
		return self;
	}

	internal static unsafe void* DeleteSharedPtr(ajq* self, uint flags)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
		if ((flags & 1u) != 0u)
		{
			delete(self, 8u);
		}
		return self;
	}

	internal static unsafe void* DeleteSharedPtr(ajp* self, uint flags)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
		if ((flags & 1u) != 0u)
		{
			delete(self, 8u);
		}
		return self;
	}

	internal static unsafe void* DeleteSharedPtr(ajo* self, uint flags)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
		if ((flags & 1u) != 0u)
		{
			delete(self, 8u);
		}
		return self;
	}

	internal static unsafe ajw* InitSharedPtr(ajw* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Releases the block at offset 4 when it is non-zero, as the other ReleaseSharedPtr overloads
	/// do.
	/// </summary>
	internal static unsafe void ReleaseSharedPtr(ajs* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe void ReleaseSharedPtr(ajr* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe void ReleaseSharedPtr(ajw* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe void ReleaseSharedPtr(ajo* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe void ReleaseSharedPtr(ajp* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe void ReleaseSharedPtr(ajx* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe void ReleaseSharedPtr(ajy* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe void ReleaseSharedPtr(ajz* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe void ReleaseSharedPtr(aka* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe void ReleaseSharedPtr(akc* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe void* DeleteSharedPtr(akc* self, uint flags)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
		if ((flags & 1u) != 0u)
		{
			delete(self, 8u);
		}
		return self;
	}

	internal static unsafe akf* InitSharedPtr(akf* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	internal static unsafe void ReleaseSharedPtr(akf* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	/// <summary>
	/// Returns the uncounted object pointer at offset 0; it is null when the pair was only
	/// initialised by InitSharedPtr.
	/// </summary>
	internal static unsafe iCryptomailAddress* GetCryptomailAddress(akf* self)
	{
		return (iCryptomailAddress*)*(int*)self;
	}

	/// <summary>
	/// Adds the bits of _mask to those already present and never clears any; for example, a value
	/// of 1 with mask 4 becomes 5, and adding 4 again leaves 5.
	/// </summary>
	internal static unsafe void AddRestrictions(eRestrictions* _This, int _mask)
	{
		*(int*)_This |= _mask;
	}

	internal static unsafe int GetRestrictionsValue(eRestrictions* _This)
	{
		return *(int*)_This;
	}

	/// <summary>
	/// The send-events listener slot sits four bytes into eSendHandler and is passed to evr. The
	/// listener is converted with as, so one that does not implement iSendEventsListener reaches
	/// evr as null.
	/// </summary>
	internal static unsafe void SubscribeSendHandler(eSendHandler* self, iListener<CSendStateChangeEventArgs>  _listener)
	{
		evr((akn*)((byte*)self + 4), (object)_listener as iSendEventsListener);
	}

	/// <summary>
	/// Clears the send-events slot by setting its handle Target to null; the handle stays allocated
	/// and the old listener is not disposed here.
	/// </summary>
	internal static unsafe void UnsubscribeSendHandler(eSendHandler* self)
	{
		akn* _This = (akn*)((byte*)self + 4);
		GetSendEventsRootTarget((akw*)_This);
		SetSendEventsRootTarget((akw*)_This, null);
	}

	/// <summary>
	/// Zero means that no restriction bits are set; AddRestrictions only ORs bits onto this value.
	/// </summary>
	internal static unsafe eRestrictions* InitRestrictions(eRestrictions* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// An akl iterator is a single 32-bit element address, so equality compares addresses only.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorNotEqual(akl* self, akl* _Right)
	{
		return (byte)((*(int*)self != *(int*)_Right) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Advances by 8 bytes, one pointer pair; an iterator at 0x1000 moves to 0x1008, and matching
	/// the address from GetVectorEnd marks the end.
	/// </summary>
	internal static unsafe akl* IteratorIncrement(akl* self)
	{
		*(int*)self = *(int*)self + 8;
		return self;
	}

	/// <summary>
	/// Returns the current element's address; the iterator must lie before the end address for this
	/// to name a real pair.
	/// </summary>
	internal static unsafe aki* IteratorDereference(akl* self)
	{
		return (aki*)*(int*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorNotEqual(akm* self, akm* _Right)
	{
		return (byte)((*(int*)self != *(int*)_Right) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Same 8-byte step as the akl overload, for arrays of akc pairs.
	/// </summary>
	internal static unsafe akm* IteratorIncrement(akm* self)
	{
		*(int*)self = *(int*)self + 8;
		return self;
	}

	internal static unsafe akc* IteratorDereference(akm* self)
	{
		return (akc*)*(int*)self;
	}

	/// <summary>
	/// Same hand-out-and-clear pattern as the listener Release methods above; the handle stays
	/// allocated.
	/// </summary>
	internal static unsafe iSendEventsListener ReleaseSendEventsListener(akn* self)
	{
		iSendEventsListener listener = GetSendEventsRootTarget((akw*)self);
		SetSendEventsRootTarget((akw*)self, null);
		return listener;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSendEventsListenerEmpty(akn* self)
	{
		return (byte)((GetSendEventsRootTarget((akw*)self) == null) ? 1 : 0) != 0;
	}

	internal static unsafe iSendEventsListener GetSendEventsListener(akn* self)
	{
		return GetSendEventsRootTarget((akw*)self);
	}

	/// <summary>
	/// Returns the same value as GetSendEventsListener.
	/// </summary>
	internal static unsafe iSendEventsListener DerefSendEventsListener(akn* self)
	{
		return GetSendEventsRootTarget((akw*)self);
	}

	/// <summary>
	/// Assign and SetSendEventsListener both pass the whole akn slot and the new listener to evr.
	/// </summary>
	internal static unsafe akn* AssignSendEventsListener(akn* self, iSendEventsListener  _right)
	{
		evr(self, _right);
		return self;
	}

	/// <summary>
	/// Allocates a new handle for the listener and overwrites the slot word without freeing any
	/// handle already in it.
	/// </summary>
	internal static unsafe akn* ConstructSendEventsListener(akn* self, iSendEventsListener  _ptr)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(_ptr);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	internal static unsafe void ReleaseSharedPtr(akk* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	/// <summary>
	/// The end address is the word at offset 4 and begin is the word at offset 0; with begin 0x2000
	/// and end 0x2018 the range covers 0x18 / 8 = 3 pairs. The result goes into the caller's
	/// __result, which is also returned.
	/// </summary>
	internal static unsafe akm* GetVectorEnd(ako* self, akm* __result)
	{
		*(int*)__result = *(int*)((byte*)self + 4);
		return __result;
	}

	internal static unsafe akm* GetVectorBegin(ako* self, akm* __result)
	{
		*(int*)__result = *(int*)self;
		return __result;
	}

	internal static unsafe akl* GetVectorEnd(akp* self, akl* __result)
	{
		*(int*)__result = *(int*)((byte*)self + 4);
		return __result;
	}

	internal static unsafe akl* GetVectorBegin(akp* self, akl* __result)
	{
		*(int*)__result = *(int*)self;
		return __result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasSharedPtrTarget(aki* self)
	{
		return (byte)((*(int*)self != 0) ? 1 : 0) != 0;
	}

	internal static unsafe void ReleaseSharedPtr(aki* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	/// <summary>
	/// Zeroes both words like the other InitSharedPtr overloads; the second argument is not read.
	/// </summary>
	internal static unsafe aki* InitSharedPtr(aki* self, void* unused)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	internal static unsafe akq* InitSharedPtr(akq* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	internal static unsafe akr* InitSharedPtr(akr* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEqual(akl* self, akl* _Right)
	{
		return (byte)((*(int*)self == *(int*)_Right) ? 1 : 0) != 0;
	}

	/// <summary>
	/// The iterator stores nothing but the element address.
	/// </summary>
	internal static unsafe akl* ConstructIterator(akl* self, aki* _Parg, _Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	/// <summary>
	/// Returns the address of the end word at offset 4, so a caller can read or overwrite the
	/// vector's end in place; GetVectorFirstPointer does the same for offset 0.
	/// </summary>
	internal static unsafe aki** GetVectorLastPointer(aks* self)
	{
		return (aki**)((byte*)self + 4);
	}

	internal static unsafe aki** GetVectorFirstPointer(aks* self)
	{
		return (aki**)self;
	}

	internal static unsafe akt* GetVectorValues(aks* self)
	{
		return (akt*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEqual(akm* self, akm* _Right)
	{
		return (byte)((*(int*)self == *(int*)_Right) ? 1 : 0) != 0;
	}

	internal static unsafe akm* ConstructIterator(akm* self, akc* _Parg, _Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal static unsafe akc** GetVectorLastPointer(aku* self)
	{
		return (akc**)((byte*)self + 4);
	}

	internal static unsafe akc** GetVectorFirstPointer(aku* self)
	{
		return (akc**)self;
	}

	internal static unsafe akv* GetVectorValues(aku* self)
	{
		return (akv*)self;
	}

	internal static unsafe void ReleaseSharedPtr(akq* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	/// <summary>
	/// Returns the uncounted handler pointer at offset 0 without touching the reference block.
	/// </summary>
	internal static unsafe eSendHandler* GetSendHandler(ajx* self)
	{
		return (eSendHandler*)*(int*)self;
	}

	internal static unsafe void ReleaseSharedPtr(akr* self)
	{
		if (*(int*)((byte*)self + 4) != 0u)
		{
			ReleaseReference((uint)*(int*)((byte*)self + 4));
		}
	}

	internal static unsafe iAttachmentUpload* GetAttachmentUpload(akr* self)
	{
		return (iAttachmentUpload*)*(int*)self;
	}

	internal static unsafe iCryptomailExecutor_Sender* GetCryptomailExecutorSender(ajy* self)
	{
		return (iCryptomailExecutor_Sender*)*(int*)self;
	}

	[SecuritySafeCritical]
	internal static unsafe iSendEventsListener GetSendEventsRootTarget(akw* self)
	{
		// The word must hold a live handle; a null Target comes back as null.
		return (iSendEventsListener)((GCHandle)(IntPtr)(*(int*)self)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe akw* SetSendEventsRootTarget(akw* self, iSendEventsListener  _target_arg)
	{
		GCHandle handle = (GCHandle)(IntPtr)(*(int*)self);
		handle.Target = (object)_target_arg;
		return self;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeSendEventsRoot(akw* self)
	{
		((GCHandle)(IntPtr)(*(int*)self)).Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Writes a new handle value over the slot word; any handle already there is not freed.
	/// </summary>
	internal static unsafe akw* AllocSendEventsRoot(akw* self, iSendEventsListener  _source_arg)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(_source_arg);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasSendEventsListener(akn* self)
	{
		return (byte)((GetSendEventsRootTarget((akw*)self) != null) ? 1 : 0) != 0;
	}

	internal static unsafe akn* SetSendEventsListener(akn* self, iSendEventsListener  _right)
	{
		evr(self, _right);
		return self;
	}

	/// <summary>
	/// True when the object pointer at offset 0 is set, whatever is stored at offset 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasSharedPtrTarget(ajp* self)
	{
		return (byte)((*(int*)self != 0) ? 1 : 0) != 0;
	}
}
