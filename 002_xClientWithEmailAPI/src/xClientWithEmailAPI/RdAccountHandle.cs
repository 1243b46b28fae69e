/*
 * Owns one two-word native block for an account: op_MemberSelection returns the interface pointer
 * held in its first word, op_Implicit tests that word, and the second word is passed to
 * Module1.ReleaseReference when the block is freed. Dispose or the finalizer frees the block and nulls ptr, and
 * reset swaps in a fresh zeroed block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using std;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	public sealed partial class RdAccountHandle : IDisposable
	{
		private unsafe RdAccountNative* ptr;

		public unsafe RdAccountNative* getref()
		{
			return ptr;
		}

		private unsafe void ReleaseOnFinalize()
		{
			RdAccountNative* intPtr = ptr;
			if (intPtr != null)
			{
				// A zero second word means there is nothing to hand to Module1.ReleaseReference, so only the
				// block itself is deleted.
				IntPtr num = *(IntPtr*)((byte*)intPtr + IntPtr.Size);
				if (num != IntPtr.Zero)
				{
					Module1.ReleaseReference(num);
				}
				Module1.delete(intPtr, (uint)(2 * IntPtr.Size));
				ptr = null;
			}
		}

		private unsafe void ReleaseOnDispose()
		{
			RdAccountNative* intPtr = ptr;
			if (intPtr != null)
			{
				IntPtr num = *(IntPtr*)((byte*)intPtr + IntPtr.Size);
				if (num != IntPtr.Zero)
				{
					Module1.ReleaseReference(num);
				}
				Module1.delete(intPtr, (uint)(2 * IntPtr.Size));
				ptr = null;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseOnDispose();
			}
			else
			{
				ReleaseOnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~RdAccountHandle()
		{
			Dispose(false);
		}

		[SpecialName]
		public unsafe iRDAccount* op_MemberSelection()
		{
			return *(iRDAccount**)ptr;
		}

		public unsafe void reset()
		{
			RdAccountNative* intPtr = ptr;
			// Only a block whose first word is set is reset; a freed handle, or one with an empty
			// block, is left untouched.
			if (intPtr != null && *(IntPtr*)intPtr != IntPtr.Zero)
			{
				Module1.DetachTarget(intPtr);
				RdAccountNative* current = ptr;
				if (current != null)
				{
					IntPtr num = *(IntPtr*)((byte*)current + IntPtr.Size);
					if (num != IntPtr.Zero)
					{
						Module1.ReleaseReference(num);
					}
					Module1.delete(current, (uint)(2 * IntPtr.Size));
				}
				// A fresh zeroed block keeps the handle usable after reset, and op_Implicit then
				// returns false.
				RdAccountNative* created = (RdAccountNative*)Module1.@new((uint)(2 * IntPtr.Size));
				if (created != null)
				{
					*(IntPtr*)created = IntPtr.Zero;
					*(IntPtr*)((byte*)created + IntPtr.Size) = IntPtr.Zero;
				}
				ptr = created;
			}
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool op_Implicit()
		{
			RdAccountNative* intPtr = ptr;
			return intPtr != null && *(IntPtr*)intPtr != IntPtr.Zero;
		}
	}
}
