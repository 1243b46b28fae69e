/*
 * Reads and writes native structures through raw pointers at fixed byte offsets, keeps a managed
 * iListener<RDRemoveCompleteEventArgs> reachable from native memory through a GCHandle, and
 * translates enum values between the xRD, xBase, xClientWithEmail and xClientInterfaces
 * namespaces. The handle helpers share one 4-byte slot holding a GCHandle value: AllocHandle or
 * HandleConstruct create it, GetHandleTarget, SetHandleTarget and HandleReplace read or change its
 * target, and FreeHandle ends it. The shared-handler helpers treat a pair of 4-byte slots, a
 * handler pointer at offset 0 and a count pointer at offset 4, which Init, Move, Swap and Set fill
 * without changing any reference count. Each ConvertEnum overload maps members case by case and
 * throws ArgumentException for any value it has no case for.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.AccessControl;
using msclr;
using std;
using xBase;
using xClientInterfaces;
using xClientWithEmail;
using xClientWithEmailAPI;

internal partial class Module1
{
	/// <summary>
	/// Compares only the first 4-byte slot of each iterator, the node address. The list argument
	/// given at construction is never stored, so the node alone decides the result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEquals(asd* self, asd* _Right)
	{
		return *(int*)self != *(int*)_Right;
	}

	/// <summary>
	/// Reads the node address from the first slot and returns the address 8 bytes past it, where
	/// the ajq value sits inside the node; a node at 0x1000 yields 0x1008.
	/// </summary>
	internal unsafe static ajq* IteratorValue(asd* self)
	{
		return (ajq*)(*(int*)self + 8);
	}

	/// <summary>
	/// Hands the current target back and sets the handle's target to null while leaving the handle
	/// allocated. The listener is not disposed here, so the caller now owns it, and a later
	/// HandleIsEmpty on this slot returns true.
	/// </summary>
	internal unsafe static iListener<RDRemoveCompleteEventArgs> HandleRelease(ase* self)
	{
		iListener<RDRemoveCompleteEventArgs> result = Module1.GetHandleTarget((ask*)self);
		Module1.SetHandleTarget((ask*)self, null);
		return result;
	}

	/// <summary>
	/// True only when the handle's target is null. The slot must already hold a live handle from
	/// HandleConstruct or AllocHandle, because GetHandleTarget rebuilds a GCHandle from the stored
	/// value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HandleIsEmpty(ase* self)
	{
		int hasValue;
		if (Module1.GetHandleTarget((ask*)self) == null)
		{
			hasValue = 0;
		}
		else
		{
			hasValue = 1;
		}
		return (byte)hasValue == 0;
	}

	/// <summary>
	/// Returns the target without changing it; the handle keeps the listener reachable as long as
	/// it is set.
	/// </summary>
	internal unsafe static iListener<RDRemoveCompleteEventArgs> HandleGet(ase* self)
	{
		return Module1.GetHandleTarget((ask*)self);
	}

	/// <summary>
	/// Delegates to HandleReplace, so a different previous target is disposed if it implements
	/// IDisposable; returns self so calls can be chained.
	/// </summary>
	internal unsafe static ase* HandleAssign(ase* self, iListener<RDRemoveCompleteEventArgs> _right)
	{
		Module1.HandleReplace(self, _right);
		return self;
	}

	/// <summary>
	/// GCHandle.Alloc with no type argument makes a normal handle, which keeps the listener from
	/// being collected until the handle is freed with FreeHandle. The handle's integer value is
	/// written into the first 4 bytes of self.
	/// </summary>
	internal unsafe static ase* HandleConstruct(ase* self, iListener<RDRemoveCompleteEventArgs> _ptr)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(_ptr);
		*(int*)self = (int)value.ToPointer();
		return self;
	}

	/// <summary>
	/// The slot at offset 4 holds a reference value; zero means none, so ReleaseReference runs only
	/// for a non-zero value. The slot is not zeroed afterwards.
	/// </summary>
	internal unsafe static void ReleaseAscHolder(asc* self)
	{
		uint value = (uint)(*(int*)((byte*)self + 4));
		if (value != 0u)
		{
			Module1.ReleaseReference(value);
		}
	}

	/// <summary>
	/// Copies the node slot of self into s and returns s, so s and self then compare equal through
	/// IteratorEquals.
	/// </summary>
	internal unsafe static asd* ToConstIterator(asf* self, asd* s)
	{
		*(int*)s = *(int*)self;
		return s;
	}

	/// <summary>
	/// Releases the reference at offset 4 as ReleaseAryHolder does, then, when bit 0 of flags is
	/// set, frees the 8-byte block itself. Flags 1 releases and frees; flags 0 releases only;
	/// higher bits are ignored.
	/// </summary>
	internal unsafe static void* DeleteAryHolder(ary* self, uint flags)
	{
		uint value = (uint)(*(int*)((byte*)self + 4));
		if (value != 0u)
		{
			Module1.ReleaseReference(value);
		}
		if ((flags & 1u) != 0u)
		{
			Module1.delete(self, 8u);
		}
		return self;
	}

	/// <summary>
	/// Same steps as DeleteAryHolder for the arx layout: release the non-zero value at offset 4,
	/// then free the 8-byte block only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeleteArxHolder(arx* self, uint flags)
	{
		uint value = (uint)(*(int*)((byte*)self + 4));
		if (value != 0u)
		{
			Module1.ReleaseReference(value);
		}
		if ((flags & 1u) != 0u)
		{
			Module1.delete(self, 8u);
		}
		return self;
	}

	/// <summary>
	/// Zeroing both slots puts the holder in the state where ReleaseAsgHolder finds 0 at offset 4
	/// and releases nothing.
	/// </summary>
	internal unsafe static asg* InitAsgHolder(asg* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Exact inverse of IteratorNotEquals: only the stored node addresses are compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEquals(asd* self, asd* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}

	/// <summary>
	/// Only the node address is stored; _Plist is accepted but not kept.
	/// </summary>
	internal unsafe static asd* IteratorConstruct(asd* self, ash* _Pnode, asi* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	/// <summary>
	/// Reinterprets the list object's own address as the address of its ash* field at offset 0.
	/// </summary>
	internal unsafe static ash** ListHead(asj* self)
	{
		return (ash**)self;
	}

	/// <summary>
	/// Returns the same address as ListHead, typed as asi*, so both views alias the same memory.
	/// </summary>
	internal unsafe static asi* ListData(asj* self)
	{
		return (asi*)self;
	}

	/// <summary>
	/// Releases the non-zero value at offset 4; an holder freshly set by InitAsgHolder has 0 there
	/// and releases nothing.
	/// </summary>
	internal unsafe static void ReleaseAsgHolder(asg* self)
	{
		uint value = (uint)(*(int*)((byte*)self + 4));
		if (value != 0u)
		{
			Module1.ReleaseReference(value);
		}
	}

	/// <summary>
	/// Returns the handler pointer in slot 0 of the pair and leaves the count pointer at offset 4
	/// untouched; after InitSharedHandlerBase this is null.
	/// </summary>
	internal unsafe static eRDRemoveHandler* SharedHandlerGet(aox* self)
	{
		return (eRDRemoveHandler*)(*(int*)self);
	}

	/// <summary>
	/// Rebuilds the GCHandle from the 4-byte value, which must have come from AllocHandle or
	/// HandleConstruct and not yet been freed. The cast to iListener throws InvalidCastException
	/// for a target of another type, but every setter in this class only accepts that listener
	/// type.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static iListener<RDRemoveCompleteEventArgs> GetHandleTarget(ask* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle gchandle = (GCHandle)intPtr;
		return (iListener<RDRemoveCompleteEventArgs>)gchandle.Target;
	}

	/// <summary>
	/// Changes which object the existing handle points at without allocating a new handle or
	/// disposing the old target; HandleReplace adds the dispose step on top of this.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ask* SetHandleTarget(ask* self, iListener<RDRemoveCompleteEventArgs> t)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Target = t;
		return self;
	}

	/// <summary>
	/// Frees the handle so the listener can be collected, then zeroes the slot. GetHandleTarget and
	/// SetHandleTarget must not be used on this slot again until AllocHandle stores a new handle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(ask* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Same as HandleConstruct for the ask layout. Calling it again on the same slot overwrites the
	/// stored value without freeing the earlier handle, so each call should be paired with
	/// FreeHandle.
	/// </summary>
	internal unsafe static ask* AllocHandle(ask* self, iListener<RDRemoveCompleteEventArgs> t)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(t);
		*(int*)self = (int)value.ToPointer();
		return self;
	}

	/// <summary>
	/// Inverse of HandleIsEmpty: true whenever the handle's target is non-null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HandleHasValue(ase* self)
	{
		int hasValue;
		if (Module1.GetHandleTarget((ask*)self) == null)
		{
			hasValue = 0;
		}
		else
		{
			hasValue = 1;
		}
		return hasValue != 0;
	}

	/// <summary>
	/// Identical to HandleAssign; both route through HandleReplace and return self.
	/// </summary>
	internal unsafe static ase* HandleReset(ase* self, iListener<RDRemoveCompleteEventArgs> _right)
	{
		Module1.HandleReplace(self, _right);
		return self;
	}

	/// <summary>
	/// Releases the non-zero value at offset 4 without freeing the block; DeleteAryHolder adds the
	/// free.
	/// </summary>
	internal unsafe static void ReleaseAryHolder(ary* self)
	{
		uint value = (uint)(*(int*)((byte*)self + 4));
		if (value != 0u)
		{
			Module1.ReleaseReference(value);
		}
	}

	/// <summary>
	/// Releases the non-zero value at offset 4 without freeing the block; DeleteArxHolder adds the
	/// free.
	/// </summary>
	internal unsafe static void ReleaseArxHolder(arx* self)
	{
		uint value = (uint)(*(int*)((byte*)self + 4));
		if (value != 0u)
		{
			Module1.ReleaseReference(value);
		}
	}

	/// <summary>
	/// Tests only the handler pointer in slot 0, so a pair with a null handler and a non-zero count
	/// pointer still reports false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SharedHandlerHasValue(aoj* self)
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
		return hasValue != 0;
	}

	/// <summary>
	/// Both slots zero is the empty state; MoveSharedHandler leaves its source in this same state.
	/// </summary>
	internal unsafe static aoj* InitSharedHandler(aoj* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Same empty state for the aox pair, as left behind by MoveSharedHandlerBase.
	/// </summary>
	internal unsafe static aox* InitSharedHandlerBase(aox* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Releases the non-zero value at offset 4 of the asl holder and leaves the slot as it is.
	/// </summary>
	internal unsafe static void ReleaseAslHolder(asl* self)
	{
		uint value = (uint)(*(int*)((byte*)self + 4));
		if (value != 0u)
		{
			Module1.ReleaseReference(value);
		}
	}

	/// <summary>
	/// Releases the non-zero value at offset 4 of the asm holder and leaves the slot as it is.
	/// </summary>
	internal unsafe static void ReleaseAsmHolder(asm* self)
	{
		uint value = (uint)(*(int*)((byte*)self + 4));
		if (value != 0u)
		{
			Module1.ReleaseReference(value);
		}
	}

	/// <summary>
	/// Returns the node's own address typed as asi*, matching the reinterpretation used by
	/// ListData.
	/// </summary>
	internal unsafe static asi* ListNodeData(asn* self)
	{
		return (asi*)self;
	}

	/// <summary>
	/// Same layout as IteratorConstruct: only the node address is written into the first slot.
	/// </summary>
	internal unsafe static aso* ConstIteratorConstruct(aso* self, ash* _Pnode, asi* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	/// <summary>
	/// Returning early when the new object is the current one keeps an object from being disposed
	/// while it remains the target. Otherwise the old target, if any, is disposed when it
	/// implements IDisposable, and then the new one is stored. Example: target A (disposable), new
	/// B gives A.Dispose() then target B; target A, new A does nothing; new null disposes A and
	/// leaves the target null.
	/// </summary>
	internal unsafe static void HandleReplace(ase* self, iListener<RDRemoveCompleteEventArgs> _new_ptr)
	{
		if (Module1.GetHandleTarget((ask*)self) == _new_ptr)
		{
			return;
		}
		int hasValue;
		if (Module1.GetHandleTarget((ask*)self) == null)
		{
			hasValue = 0;
		}
		else
		{
			hasValue = 1;
		}
		// Dispose runs before SetHandleTarget, so if Dispose throws the old target is still
		// stored.
		if (hasValue != 0)
		{
			IDisposable disposable = Module1.GetHandleTarget((ask*)self) as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		Module1.SetHandleTarget((ask*)self, _new_ptr);
	}

	/// <summary>
	/// Exchanges both slots of the two pairs, so each handler pointer stays with its own count
	/// pointer and no count changes, since ownership is only traded.
	/// </summary>
	internal unsafe static void SwapSharedHandler(aoj* self, aoj* _Other)
	{
		_Ref_count_base* ptr = (_Ref_count_base*)(*(int*)((byte*)self + 4));
		eRDRemoveHandler* handler = (eRDRemoveHandler*)(*(int*)self);
		*(int*)self = *(int*)_Other;
		*(int*)_Other = (int)handler;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Other + 4);
		*(int*)((byte*)_Other + 4) = (int)ptr;
	}

	/// <summary>
	/// Same exchange as SwapSharedHandler for the aox layout, moving handler and count pointers
	/// together.
	/// </summary>
	internal unsafe static void SwapSharedHandlerBase(aox* self, aox* _Right)
	{
		_Ref_count_base* ptr = (_Ref_count_base*)(*(int*)((byte*)self + 4));
		eRDRemoveHandler* handler = (eRDRemoveHandler*)(*(int*)self);
		*(int*)self = *(int*)_Right;
		*(int*)_Right = (int)handler;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)((byte*)_Right + 4) = (int)ptr;
	}

	/// <summary>
	/// The second argument is ignored; the result depends only on whether the first slot of _Left
	/// is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNullPointer(ajq* _Left, void* nullValue)
	{
		return *(int*)_Left == 0;
	}

	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal unsafe static asi* ForwardList(asi* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Exchanges the raw pointer values only; nothing the pointers refer to is touched.
	/// </summary>
	internal unsafe static void SwapHandlerPointers(eRDRemoveHandler** _Left, eRDRemoveHandler** _Right)
	{
		eRDRemoveHandler* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	/// <summary>
	/// The handler object lies 12 bytes into the asp block, so the returned pointer is usable only
	/// while that block exists.
	/// </summary>
	internal unsafe static eRDRemoveHandler* RefCountObjectHandler(asp* self)
	{
		return (eRDRemoveHandler*)((byte*)self + 12);
	}

	/// <summary>
	/// Copies both slots and then zeroes the source, which transfers ownership without changing any
	/// count. Values already in self are overwritten without release, so self should be empty, for
	/// example after InitSharedHandler.
	/// </summary>
	internal unsafe static aoj* MoveSharedHandler(aoj* self, aoj* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((byte*)_Right + 4) = 0;
		return self;
	}

	/// <summary>
	/// Writes the pair as given and changes no count; the caller decides whether _Rx already
	/// accounts for this new owner.
	/// </summary>
	internal unsafe static void SetSharedHandler(aoj* self, eRDRemoveHandler* _Px, _Ref_count_base* _Rx)
	{
		*(int*)self = (int)_Px;
		*(int*)((byte*)self + 4) = (int)_Rx;
	}

	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal unsafe static eRDRemoveHandler** ForwardHandlerPointer(eRDRemoveHandler** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal unsafe static aoj* ForwardSharedHandler(aoj* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same move as MoveSharedHandler for the aox layout; values already in self are overwritten
	/// without release, and _Right ends empty.
	/// </summary>
	internal unsafe static void MoveSharedHandlerBase(aox* self, aox* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((byte*)_Right + 4) = 0;
	}

	internal unsafe static void DestroyRefCountObject(asp* self)
	{
	}

	/// <summary>
	/// Writes the pair as given without touching any count, like SetSharedHandler.
	/// </summary>
	internal unsafe static void SetSharedHandlerBase(aox* self, eRDRemoveHandler* _Other_ptr, _Ref_count_base* _Other_rep)
	{
		*(int*)self = (int)_Other_ptr;
		*(int*)((byte*)self + 4) = (int)_Other_rep;
	}

	internal unsafe static void EnableSharedFromThis(aoj* _This, eRDRemoveHandler* _Ptr)
	{
	}

	internal unsafe static void EnableSharedFromThisTagged(aoj* owner, eRDRemoveHandler* handler, ck tag)
	{
	}

	/// <summary>
	/// Reads the byte at offset 0; any non-zero byte counts as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SettingsUseExtraLock(eSettings* self)
	{
		return *(byte*)self != 0;
	}

	/// <summary>
	/// The timeout is a 4-byte enum at offset 4, after the one-byte flag at offset 0.
	/// </summary>
	internal unsafe static eDropAuthorizationTimeout SettingsDropAuthorizationTimeout(eSettings* self)
	{
		return (eDropAuthorizationTimeout)(*(int*)((byte*)self + 4));
	}

	/// <summary>
	/// Writes the same two offsets the two readers above use; bytes 1 to 3 are left as they were.
	/// </summary>
	internal unsafe static eSettings* ConstructSettings(eSettings* self, [MarshalAs(UnmanagedType.U1)] bool _useExtraLock, eDropAuthorizationTimeout _dropAuthorizationTimeout)
	{
		*(bool*)self = _useExtraLock;
		*(int*)((byte*)self + 4) = (int)_dropAuthorizationTimeout;
		return self;
	}

	/// <summary>
	/// Byte 0 of the crash-report block; any non-zero value is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CrashReportEnabled(eCrashReportSettings* self)
	{
		return *(byte*)self != 0;
	}

	/// <summary>
	/// Byte 1 of the crash-report block; any non-zero value is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CrashReportOnlyWithWifi(eCrashReportSettings* self)
	{
		return *((byte*)self + 1) != 0;
	}

	/// <summary>
	/// Byte 2 of the crash-report block; any non-zero value is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CrashReportSendAutomatically(eCrashReportSettings* self)
	{
		return *((byte*)self + 2) != 0;
	}

	/// <summary>
	/// Fills the three consecutive flag bytes at offsets 0, 1 and 2 that the three readers above
	/// check.
	/// </summary>
	internal unsafe static eCrashReportSettings* ConstructCrashReportSettings(eCrashReportSettings* self, [MarshalAs(UnmanagedType.U1)] bool _enabled, [MarshalAs(UnmanagedType.U1)] bool _onlyWithWifi, [MarshalAs(UnmanagedType.U1)] bool _sendAutomatically)
	{
		*(bool*)self = _enabled;
		*(bool*)((byte*)self + 1) = _onlyWithWifi;
		*(bool*)((byte*)self + 2) = _sendAutomatically;
		return self;
	}

	/// <summary>
	/// Returns a pointer into the structure, not a copy, at offset 4; it is valid only while the
	/// structure lives. The two text fields start 24 bytes apart.
	/// </summary>
	internal unsafe static hq* ServiceDomainFirstText(eServiceDomain* self)
	{
		return (hq*)((byte*)self + 4);
	}

	/// <summary>
	/// Second text field at offset 28, also returned as a pointer into the structure.
	/// </summary>
	internal unsafe static hq* ServiceDomainSecondText(eServiceDomain* self)
	{
		return (hq*)((byte*)self + 28);
	}

	/// <summary>
	/// Reads the byte at offset 52; any non-zero value is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UserServiceDomainFlag(eUserServiceDomain* self)
	{
		return *((byte*)self + 52) != 0;
	}

	/// <summary>
	/// The restrictions value is the 4-byte integer at offset 0.
	/// </summary>
	internal unsafe static int RestrictionsValue(eRestrictions* self)
	{
		return *(int*)self;
	}

	/// <summary>
	/// Text field of the email-access block at offset 4, returned as a pointer into the block.
	/// </summary>
	internal unsafe static hq* EmailAccessText(eEmailAccess* self)
	{
		return (hq*)((byte*)self + 4);
	}

	/// <summary>
	/// The check result is a 4-byte enum at offset 28.
	/// </summary>
	internal unsafe static eEmailAccessCheckResult EmailAccessCheckResult(eEmailAccess* self)
	{
		return (eEmailAccessCheckResult)(*(int*)((byte*)self + 28));
	}

	/// <summary>
	/// The restrictions block starts at offset 32; the returned pointer can be passed to
	/// RestrictionsValue.
	/// </summary>
	internal unsafe static eRestrictions* EmailAccessRestrictions(eEmailAccess* self)
	{
		return (eRestrictions*)((byte*)self + 32);
	}

	/// <summary>
	/// Copies _count UTF-16 characters from _src into a new string; _count 3 gives three characters
	/// and 0 gives an empty string. The guard exists because the string constructor takes an int
	/// length, so any count above int.MaxValue is rejected before the cast.
	/// </summary>
	internal unsafe static string MarshalString(char* _src, uint _count)
	{
		if (_count > 2147483647u)
		{
			throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
		}
		return new string(_src, 0, (int)_count);
	}

	/// <summary>
	/// The character count is read from offset 16 and the value at offset 20 decides where the
	/// characters are.
	/// </summary>
	internal unsafe static string MarshalStdString(ie* _from_obj)
	{
		char* ptr = (char*)_from_obj;
		uint num = (uint)(*(int*)((byte*)_from_obj + 16));
		// When the value at offset 20 is 8 or more, the characters are behind the pointer in the
		// first slot; below 8 they are stored in place at the start of the object. Example: count
		// 5 with 7 at offset 20 reads five characters from the object itself.
		if (8u <= (uint)(*(int*)((byte*)_from_obj + 20)))
		{
			ptr = (char*)(*(int*)_from_obj);
		}
		// Same int.MaxValue guard as MarshalString, needed before casting the count for the string
		// constructor.
		if (num > 2147483647u)
		{
			throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
		}
		return new string(ptr, 0, (int)num);
	}

	/// <summary>
	/// Maps each member to its counterpart by meaning, not by numeric value, and several names
	/// differ, such as ErrorAlreadyInitializedWithOtherSettings becoming
	/// ErrorAlreadyInitializedWithDifferentSettings. A member added to the source enum needs a case
	/// here, or conversion throws.
	/// </summary>
	internal static xClientInterfaces.eLibraryInitResult ConvertEnum(xRD.eLibraryInitResult from)
	{
		switch (from)
		{
		case xRD.eLibraryInitResult.Success:
			return xClientInterfaces.eLibraryInitResult.Success;
		case xRD.eLibraryInitResult.ErrorAlreadyInitializedWithOtherSettings:
			return xClientInterfaces.eLibraryInitResult.ErrorAlreadyInitializedWithDifferentSettings;
		case xRD.eLibraryInitResult.ErrorPostQuantumAlgorithmsLoadFailed:
			return xClientInterfaces.eLibraryInitResult.ErrorOneOfPostQuantumAlgorithmInitializationError;
		case xRD.eLibraryInitResult.ErrorDBNotInitialized:
			return xClientInterfaces.eLibraryInitResult.ErrorDbNotInitialized;
		case xRD.eLibraryInitResult.ErrorCoreNotInitialized:
			return xClientInterfaces.eLibraryInitResult.ErrorCoreNotInitialized;
		case xRD.eLibraryInitResult.ErrorPostQuantumKeyStorageIsNotAccessible:
			return xClientInterfaces.eLibraryInitResult.ErrorPostQuantumKeyStorageIsInaccessible;
		case xRD.eLibraryInitResult.ErrorLibraryAlreadyInitializedIsOtherProcess:
			return xClientInterfaces.eLibraryInitResult.ErrorAlreadyInitializedByOtherProcess;
		case xRD.eLibraryInitResult.ErrorLibraryRDInitialized:
			return xClientInterfaces.eLibraryInitResult.ErrorReleaseDataLibraryInitialized;
		// Any value with no case, including an undefined numeric value, ends here; the message
		// carries both enum type names and the number.
		default:
		{
			string fullName = typeof(xRD.eLibraryInitResult).FullName;
			ValueType obj = (int)from;
			string fullName2 = typeof(xClientInterfaces.eLibraryInitResult).FullName;
			throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
		}
		}
	}

	/// <summary>
	/// Ten members are mapped by meaning; ErrorRDNotInitialized becomes
	/// ErrorReleaseDataLibraryNotInitialized, and any other value throws ArgumentException.
	/// </summary>
	internal static xClientInterfaces.eResourceDownloadStartResult ConvertEnum(xRD.eResourceDownloadStartResult from)
	{
		switch (from)
		{
		case xRD.eResourceDownloadStartResult.Success:
			return xClientInterfaces.eResourceDownloadStartResult.Success;
		case xRD.eResourceDownloadStartResult.ErrorRestoreRequired:
			return xClientInterfaces.eResourceDownloadStartResult.ErrorRestoreRequired;
		case xRD.eResourceDownloadStartResult.ErrorIncorrectFileId:
			return xClientInterfaces.eResourceDownloadStartResult.ErrorIncorrectFileId;
		case xRD.eResourceDownloadStartResult.ErrorIncorrectUserId:
			return xClientInterfaces.eResourceDownloadStartResult.ErrorIncorrectUserId;
		case xRD.eResourceDownloadStartResult.ErrorIncorrectDestinationPath:
			return xClientInterfaces.eResourceDownloadStartResult.ErrorIncorrectDestinationPath;
		case xRD.eResourceDownloadStartResult.ErrorFilesystemError:
			return xClientInterfaces.eResourceDownloadStartResult.ErrorFilesystemError;
		case xRD.eResourceDownloadStartResult.ErrorAlreadyStarted:
			return xClientInterfaces.eResourceDownloadStartResult.ErrorAlreadyStarted;
		case xRD.eResourceDownloadStartResult.ErrorRDNotInitialized:
			return xClientInterfaces.eResourceDownloadStartResult.ErrorReleaseDataLibraryNotInitialized;
		case xRD.eResourceDownloadStartResult.ErrorNotAuthorized:
			return xClientInterfaces.eResourceDownloadStartResult.ErrorNotAuthorized;
		case xRD.eResourceDownloadStartResult.ErrorInternal:
			return xClientInterfaces.eResourceDownloadStartResult.ErrorInternal;
		default:
		{
			string fullName = typeof(xRD.eResourceDownloadStartResult).FullName;
			ValueType obj = (int)from;
			string fullName2 = typeof(xClientInterfaces.eResourceDownloadStartResult).FullName;
			throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
		}
		}
	}

	/// <summary>
	/// Same pattern for upload start results: each listed member maps by name and meaning, and any
	/// value without a case throws.
	/// </summary>
	internal static xClientInterfaces.eResourceUploadStartResult ConvertEnum(xRD.eResourceUploadStartResult from)
	{
		switch (from)
		{
		case xRD.eResourceUploadStartResult.Success:
			return xClientInterfaces.eResourceUploadStartResult.Success;
		case xRD.eResourceUploadStartResult.ErrorIncorrectFileId:
			return xClientInterfaces.eResourceUploadStartResult.ErrorIncorrectFileId;
		case xRD.eResourceUploadStartResult.ErrorIncorrectUserId:
			return xClientInterfaces.eResourceUploadStartResult.ErrorIncorrectUserId;
		case xRD.eResourceUploadStartResult.ErrorFilePathIncorrect:
			return xClientInterfaces.eResourceUploadStartResult.ErrorFilePathIncorrect;
		case xRD.eResourceUploadStartResult.ErrorAttachmentNameIncorrect:
			return xClientInterfaces.eResourceUploadStartResult.ErrorAttachmentNameIncorrect;
		case xRD.eResourceUploadStartResult.ErrorAttachmentCommentIncorrect:
			return xClientInterfaces.eResourceUploadStartResult.ErrorAttachmentCommentIncorrect;
		case xRD.eResourceUploadStartResult.ErrorAlreadyStarted:
			return xClientInterfaces.eResourceUploadStartResult.ErrorAlreadyStarted;
		case xRD.eResourceUploadStartResult.ErrorRDNotInitialized:
			return xClientInterfaces.eResourceUploadStartResult.ErrorReleaseDataLibraryNotInitialized;
		case xRD.eResourceUploadStartResult.ErrorNotAuthorized:
			return xClientInterfaces.eResourceUploadStartResult.ErrorNotAuthorized;
		case xRD.eResourceUploadStartResult.ErrorInternal:
			return xClientInterfaces.eResourceUploadStartResult.ErrorInternal;
		default:
		{
			string fullName = typeof(xRD.eResourceUploadStartResult).FullName;
			ValueType obj = (int)from;
			string fullName2 = typeof(xClientInterfaces.eResourceUploadStartResult).FullName;
			throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
		}
		}
	}

	/// <summary>
	/// Only the five listed delivery states convert; anything else throws ArgumentException with
	/// both type names.
	/// </summary>
	internal static xClientInterfaces.eResourceDeliveryStatus ConvertEnum(xRD.eResourceDeliveryStatus from)
	{
		switch (from)
		{
		case xRD.eResourceDeliveryStatus.InProgress:
			return xClientInterfaces.eResourceDeliveryStatus.InProgress;
		case xRD.eResourceDeliveryStatus.Succeed:
			return xClientInterfaces.eResourceDeliveryStatus.Succeed;
		case xRD.eResourceDeliveryStatus.ErrorLocalFilesystem:
			return xClientInterfaces.eResourceDeliveryStatus.ErrorLocalFilesystem;
		case xRD.eResourceDeliveryStatus.ErrorInvalidData:
			return xClientInterfaces.eResourceDeliveryStatus.ErrorInvalidData;
		case xRD.eResourceDeliveryStatus.ErrorNetwork:
			return xClientInterfaces.eResourceDeliveryStatus.ErrorNetwork;
		default:
		{
			string fullName = typeof(xRD.eResourceDeliveryStatus).FullName;
			ValueType obj = (int)from;
			string fullName2 = typeof(xClientInterfaces.eResourceDeliveryStatus).FullName;
			throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
		}
		}
	}

	/// <summary>
	/// Converts the six client platform types by name; the overload below is its inverse, so a
	/// round trip returns the same member.
	/// </summary>
	internal static xClientInterfaces.eAppTypeClient ConvertEnum(xBase.eAppTypeClient from)
	{
		switch (from)
		{
		case xBase.eAppTypeClient.Undefined:
			return xClientInterfaces.eAppTypeClient.Undefined;
		case xBase.eAppTypeClient.Windows:
			return xClientInterfaces.eAppTypeClient.Windows;
		case xBase.eAppTypeClient.Linux:
			return xClientInterfaces.eAppTypeClient.Linux;
		case xBase.eAppTypeClient.Mac:
			return xClientInterfaces.eAppTypeClient.Mac;
		case xBase.eAppTypeClient.MobileApple:
			return xClientInterfaces.eAppTypeClient.MobileApple;
		case xBase.eAppTypeClient.MobileAndroid:
			return xClientInterfaces.eAppTypeClient.MobileAndroid;
		default:
		{
			string fullName = typeof(xBase.eAppTypeClient).FullName;
			ValueType obj = (int)from;
			string fullName2 = typeof(xClientInterfaces.eAppTypeClient).FullName;
			throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
		}
		}
	}

	/// <summary>
	/// Inverse of the overload above for the same six members.
	/// </summary>
	internal static xBase.eAppTypeClient ConvertEnum(xClientInterfaces.eAppTypeClient from)
	{
		switch (from)
		{
		case xClientInterfaces.eAppTypeClient.Undefined:
			return xBase.eAppTypeClient.Undefined;
		case xClientInterfaces.eAppTypeClient.Windows:
			return xBase.eAppTypeClient.Windows;
		case xClientInterfaces.eAppTypeClient.Linux:
			return xBase.eAppTypeClient.Linux;
		case xClientInterfaces.eAppTypeClient.Mac:
			return xBase.eAppTypeClient.Mac;
		case xClientInterfaces.eAppTypeClient.MobileApple:
			return xBase.eAppTypeClient.MobileApple;
		case xClientInterfaces.eAppTypeClient.MobileAndroid:
			return xBase.eAppTypeClient.MobileAndroid;
		default:
		{
			string fullName = typeof(xClientInterfaces.eAppTypeClient).FullName;
			ValueType obj = (int)from;
			string fullName2 = typeof(xBase.eAppTypeClient).FullName;
			throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
		}
		}
	}

	/// <summary>
	/// Converts only toward xBase; no reverse overload appears here, and unlisted values throw.
	/// </summary>
	internal static xBase.eUserProblemType ConvertEnum(xClientInterfaces.eUserProblemType from)
	{
		switch (from)
		{
		case xClientInterfaces.eUserProblemType.Undefined:
			return xBase.eUserProblemType.Undefined;
		case xClientInterfaces.eUserProblemType.NeedChangeMasterKey:
			return xBase.eUserProblemType.NeedChangeMasterKey;
		case xClientInterfaces.eUserProblemType.NeedUpdateRevokeCert:
			return xBase.eUserProblemType.NeedUpdateRevokeCert;
		case xClientInterfaces.eUserProblemType.NeedRestore:
			return xBase.eUserProblemType.NeedRestore;
		case xClientInterfaces.eUserProblemType.ServerProblems:
			return xBase.eUserProblemType.ServerProblems;
		case xClientInterfaces.eUserProblemType.UpdateRequired:
			return xBase.eUserProblemType.UpdateRequired;
		case xClientInterfaces.eUserProblemType.NeedReauthorization:
			return xBase.eUserProblemType.NeedReauthorization;
		default:
		{
			string fullName = typeof(xClientInterfaces.eUserProblemType).FullName;
			ValueType obj = (int)from;
			string fullName2 = typeof(xBase.eUserProblemType).FullName;
			throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
		}
		}
	}

	/// <summary>
	/// Three user types are mapped; any other value throws ArgumentException.
	/// </summary>
	internal static xClientInterfaces.eUserType ConvertEnum(xBase.eUserType from)
	{
		switch (from)
		{
		case xBase.eUserType.CryptomailClient:
			return xClientInterfaces.eUserType.CryptomailClient;
		case xBase.eUserType.ClientApp:
			return xClientInterfaces.eUserType.ClientApp;
		case xBase.eUserType.SystemApp:
			return xClientInterfaces.eUserType.SystemApp;
		default:
		{
			string fullName = typeof(xBase.eUserType).FullName;
			ValueType obj = (int)from;
			string fullName2 = typeof(xClientInterfaces.eUserType).FullName;
			throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
		}
		}
	}

	/// <summary>
	/// Six check results are mapped by name, including NotSpecified; other values throw.
	/// </summary>
	internal static xClientInterfaces.eUserCheckResult ConvertEnum(xRD.eUserCheckResult from)
	{
		switch (from)
		{
		case xRD.eUserCheckResult.ErrorNetwork:
			return xClientInterfaces.eUserCheckResult.ErrorNetwork;
		case xRD.eUserCheckResult.ErrorInvalidServerData:
			return xClientInterfaces.eUserCheckResult.ErrorInvalidServerData;
		case xRD.eUserCheckResult.ErrorServerInternal:
			return xClientInterfaces.eUserCheckResult.ErrorServerInternal;
		case xRD.eUserCheckResult.ErrorDeviceCodeExpired:
			return xClientInterfaces.eUserCheckResult.ErrorDeviceCodeExpired;
		case xRD.eUserCheckResult.ErrorNone:
			return xClientInterfaces.eUserCheckResult.ErrorNone;
		case xRD.eUserCheckResult.NotSpecified:
			return xClientInterfaces.eUserCheckResult.NotSpecified;
		default:
		{
			string fullName = typeof(xRD.eUserCheckResult).FullName;
			ValueType obj = (int)from;
			string fullName2 = typeof(xClientInterfaces.eUserCheckResult).FullName;
			throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
		}
		}
	}

	/// <summary>
	/// Eight phone-number results are mapped by name; other values throw.
	/// </summary>
	internal static xClientInterfaces.eUserPhoneNumberSetResult ConvertEnum(xRD.eUserPhoneNumberSetResult from)
	{
		switch (from)
		{
		case xRD.eUserPhoneNumberSetResult.ErrorNetwork:
			return xClientInterfaces.eUserPhoneNumberSetResult.ErrorNetwork;
		case xRD.eUserPhoneNumberSetResult.ErrorInvalidServerData:
			return xClientInterfaces.eUserPhoneNumberSetResult.ErrorInvalidServerData;
		case xRD.eUserPhoneNumberSetResult.ErrorServerInternal:
			return xClientInterfaces.eUserPhoneNumberSetResult.ErrorServerInternal;
		case xRD.eUserPhoneNumberSetResult.ErrorUnauthorized:
			return xClientInterfaces.eUserPhoneNumberSetResult.ErrorUnauthorized;
		case xRD.eUserPhoneNumberSetResult.ErrorPhoneNumberNotSet:
			return xClientInterfaces.eUserPhoneNumberSetResult.ErrorPhoneNumberNotSet;
		case xRD.eUserPhoneNumberSetResult.ErrorPhoneNumberCodeIncorrect:
			return xClientInterfaces.eUserPhoneNumberSetResult.ErrorPhoneNumberCodeIncorrect;
		case xRD.eUserPhoneNumberSetResult.ErrorPhoneNumberCodeExpired:
			return xClientInterfaces.eUserPhoneNumberSetResult.ErrorPhoneNumberCodeExpired;
		case xRD.eUserPhoneNumberSetResult.Success:
			return xClientInterfaces.eUserPhoneNumberSetResult.Success;
		default:
		{
			string fullName = typeof(xRD.eUserPhoneNumberSetResult).FullName;
			ValueType obj = (int)from;
			string fullName2 = typeof(xClientInterfaces.eUserPhoneNumberSetResult).FullName;
			throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
		}
		}
	}

	/// <summary>
	/// Twelve address states are mapped one to one by name; a state added on either side needs a
	/// case here.
	/// </summary>
	internal static xClientInterfaces.eCryptomailAddressState ConvertEnum(xClientWithEmail.iCryptomailAddress.eState from)
	{
		switch (from)
		{
		case xClientWithEmail.iCryptomailAddress.eState.Undefined:
			return xClientInterfaces.eCryptomailAddressState.Undefined;
		case xClientWithEmail.iCryptomailAddress.eState.Active:
			return xClientInterfaces.eCryptomailAddressState.Active;
		case xClientWithEmail.iCryptomailAddress.eState.UnconfirmedRegistration:
			return xClientInterfaces.eCryptomailAddressState.UnconfirmedRegistration;
		case xClientWithEmail.iCryptomailAddress.eState.Suspended:
			return xClientInterfaces.eCryptomailAddressState.Suspended;
		case xClientWithEmail.iCryptomailAddress.eState.Deleted:
			return xClientInterfaces.eCryptomailAddressState.Deleted;
		case xClientWithEmail.iCryptomailAddress.eState.TemporarilyInactive:
			return xClientInterfaces.eCryptomailAddressState.TemporarilyInactive;
		case xClientWithEmail.iCryptomailAddress.eState.Lost:
			return xClientInterfaces.eCryptomailAddressState.Lost;
		case xClientWithEmail.iCryptomailAddress.eState.Archived:
			return xClientInterfaces.eCryptomailAddressState.Archived;
		case xClientWithEmail.iCryptomailAddress.eState.QuarantineNotification:
			return xClientInterfaces.eCryptomailAddressState.QuarantineNotification;
		case xClientWithEmail.iCryptomailAddress.eState.Limited:
			return xClientInterfaces.eCryptomailAddressState.Limited;
		case xClientWithEmail.iCryptomailAddress.eState.AccessRestricted:
			return xClientInterfaces.eCryptomailAddressState.AccessRestricted;
		case xClientWithEmail.iCryptomailAddress.eState.Foreign:
			return xClientInterfaces.eCryptomailAddressState.Foreign;
		default:
		{
			string fullName = typeof(xClientWithEmail.iCryptomailAddress.eState).FullName;
			ValueType obj = (int)from;
			string fullName2 = typeof(xClientInterfaces.eCryptomailAddressState).FullName;
			throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
		}
		}
	}

	/// <summary>
	/// The nested ifs do what a switch would: FREE_USER, PAY_USER and FOREIGN_USER each return
	/// early, and any other value falls through to the throw below.
	/// </summary>
	internal static xClientInterfaces.eCryptomailAddressType ConvertEnum(xClientWithEmail.iCryptomailAddress.eType from)
	{
		if (from != xClientWithEmail.iCryptomailAddress.eType.FREE_USER)
		{
			if (from != xClientWithEmail.iCryptomailAddress.eType.PAY_USER)
			{
				if (from == xClientWithEmail.iCryptomailAddress.eType.FOREIGN_USER)
				{
					return xClientInterfaces.eCryptomailAddressType.ForeignUser;
				}
			}
			else
			{
				return xClientInterfaces.eCryptomailAddressType.PayUser;
			}
		}
		else
		{
			return xClientInterfaces.eCryptomailAddressType.FreeUser;
		}
		string fullName = typeof(xClientWithEmail.iCryptomailAddress.eType).FullName;
		ValueType obj = (int)from;
		string fullName2 = typeof(xClientInterfaces.eCryptomailAddressType).FullName;
		throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
	}

	/// <summary>
	/// Inverse of the overload above; the three members round-trip, and any other value reaches the
	/// throw.
	/// </summary>
	internal static xClientWithEmail.iCryptomailAddress.eType ConvertEnum(xClientInterfaces.eCryptomailAddressType from)
	{
		if (from != xClientInterfaces.eCryptomailAddressType.FreeUser)
		{
			if (from != xClientInterfaces.eCryptomailAddressType.PayUser)
			{
				if (from == xClientInterfaces.eCryptomailAddressType.ForeignUser)
				{
					return xClientWithEmail.iCryptomailAddress.eType.FOREIGN_USER;
				}
			}
			else
			{
				return xClientWithEmail.iCryptomailAddress.eType.PAY_USER;
			}
		}
		else
		{
			return xClientWithEmail.iCryptomailAddress.eType.FREE_USER;
		}
		string fullName = typeof(xClientInterfaces.eCryptomailAddressType).FullName;
		ValueType obj = (int)from;
		string fullName2 = typeof(xClientWithEmail.iCryptomailAddress.eType).FullName;
		throw new ArgumentException(string.Format("For the 'From' ({0}) value ({1}) is not found the corresponding 'To' ({2}) value.", fullName, obj, fullName2));
	}
}
