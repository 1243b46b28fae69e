/*
 * Wraps an 8-byte native block for a logout handler. The constructor allocates it with both words
 * zeroed; op_MemberSelection reads the first word as the handler pointer and op_Implicit checks
 * it. Release, on Dispose or on finalization, passes a nonzero second word to Module1.ebc, deletes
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
				uint num = *(uint*)((byte*)intPtr + 4);
				if (num != 0)
				{
					Module1.ebc(num);
				}
				Module1.delete(intPtr, 8u);
				ptr = null;
			}
		}

		private unsafe void ReleaseOnDispose()
		{
			LogoutHandlerNative* intPtr = ptr;
			if (intPtr != null)
			{
				uint num = *(uint*)((byte*)intPtr + 4);
				if (num != 0)
				{
					Module1.ebc(num);
				}
				Module1.delete(intPtr, 8u);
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
			LogoutHandlerNative* created = (LogoutHandlerNative*)Module1.@new(8u);
			// If allocation returns null, ptr stays null and op_Implicit reports false.
			if (created != null)
			{
				*(int*)created = 0;
				*(int*)((byte*)created + 4) = 0;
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
			// With no handler set, reset keeps the current block; otherwise Module1.gfs gets the
			// block before it is freed and replaced by a zeroed one.
			if (intPtr != null && *(int*)intPtr != 0)
			{
				Module1.gfs(intPtr);
				LogoutHandlerNative* current = ptr;
				if (current != null)
				{
					uint num = *(uint*)((byte*)current + 4);
					if (num != 0)
					{
						Module1.ebc(num);
					}
					Module1.delete(current, 8u);
				}
				LogoutHandlerNative* created = (LogoutHandlerNative*)Module1.@new(8u);
				if (created != null)
				{
					*(int*)created = 0;
					*(int*)((byte*)created + 4) = 0;
				}
				ptr = created;
			}
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool op_Implicit()
		{
			LogoutHandlerNative* intPtr = ptr;
			return intPtr != null && *(int*)intPtr != 0;
		}
	}
}
