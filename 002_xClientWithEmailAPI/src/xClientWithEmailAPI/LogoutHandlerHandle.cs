/*
 * Wraps a two-word native block for a logout handler. The constructor allocates it with both words
 * zeroed; op_MemberSelection reads the first word as the handler pointer and op_Implicit checks
 * it. Release, on Dispose or on finalization, passes a nonzero second word to Module1.ReleaseReference, deletes
 * the block and clears ptr.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using std;

namespace xClientWithEmailAPI
{
	public sealed class LogoutHandlerHandle : IDisposable
	{
		private unsafe LogoutHandlerNative* ptr;

		private unsafe void ReleaseOnFinalize()
		{
			LogoutHandlerNative* intPtr = ptr;
			if (intPtr != null)
			{
				// Both release paths run the same steps, and either one leaves ptr null so the
				// other then does nothing.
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
			LogoutHandlerNative* intPtr = ptr;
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

		~LogoutHandlerHandle()
		{
			Dispose(false);
		}

		public unsafe LogoutHandlerHandle()
		{
			LogoutHandlerNative* created = (LogoutHandlerNative*)Module1.@new((uint)(2 * IntPtr.Size));
			// If allocation returns null, ptr stays null and op_Implicit reports false.
			if (created != null)
			{
				*(IntPtr*)created = IntPtr.Zero;
				*(IntPtr*)((byte*)created + IntPtr.Size) = IntPtr.Zero;
			}
			ptr = created;
		}

		public unsafe LogoutHandlerNative* getref()
		{
			return ptr;
		}

		[SpecialName]
		public unsafe eRDLogoutHandler* op_MemberSelection()
		{
			return *(eRDLogoutHandler**)ptr;
		}

		public unsafe void reset()
		{
			LogoutHandlerNative* intPtr = ptr;
			// With no handler set, reset keeps the current block; otherwise Module1.DetachTarget gets the
			// block before it is freed and replaced by a zeroed one.
			if (intPtr != null && *(IntPtr*)intPtr != IntPtr.Zero)
			{
				Module1.DetachTarget(intPtr);
				LogoutHandlerNative* current = ptr;
				if (current != null)
				{
					IntPtr num = *(IntPtr*)((byte*)current + IntPtr.Size);
					if (num != IntPtr.Zero)
					{
						Module1.ReleaseReference(num);
					}
					Module1.delete(current, (uint)(2 * IntPtr.Size));
				}
				LogoutHandlerNative* created = (LogoutHandlerNative*)Module1.@new((uint)(2 * IntPtr.Size));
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
			LogoutHandlerNative* intPtr = ptr;
			return intPtr != null && *(IntPtr*)intPtr != IntPtr.Zero;
		}
	}
}
