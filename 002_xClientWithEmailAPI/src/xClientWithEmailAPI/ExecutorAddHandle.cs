/*
 * Owns a two-word native block for an add executor. The constructor allocates it with both words
 * zeroed, and the first word is read as the executor pointer. On Dispose or finalization a nonzero
 * second word goes to Module1.ReleaseReference before the block is deleted and ptr is cleared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using std;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	public sealed class ExecutorAddHandle : IDisposable
	{
		private unsafe ExecutorAddNative* ptr;

		public unsafe ExecutorAddHandle()
		{
			ExecutorAddNative* created = (ExecutorAddNative*)Module1.@new((uint)(2 * IntPtr.Size));
			if (created != null)
			{
				*(IntPtr*)created = IntPtr.Zero;
				*(IntPtr*)((byte*)created + IntPtr.Size) = IntPtr.Zero;
			}
			ptr = created;
		}

		/// <summary>
		/// Returns the raw block without giving up ownership; the handle still frees it on release.
		/// </summary>
		public unsafe ExecutorAddNative* getref()
		{
			return ptr;
		}

		private unsafe void ReleaseOnFinalize()
		{
			ExecutorAddNative* intPtr = ptr;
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

		private unsafe void ReleaseOnDispose()
		{
			ExecutorAddNative* intPtr = ptr;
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

		[SpecialName]
		public unsafe iEAExecutor_Add* op_MemberSelection()
		{
			return *(iEAExecutor_Add**)ptr;
		}

		public unsafe void reset()
		{
			ExecutorAddNative* intPtr = ptr;
			// Reset runs only if an executor pointer is set: Module1.DetachTarget receives the block, the
			// block is freed, and a zeroed replacement is installed so the handle stays usable.
			if (intPtr != null && *(IntPtr*)intPtr != IntPtr.Zero)
			{
				Module1.DetachTarget(intPtr);
				ExecutorAddNative* current = ptr;
				if (current != null)
				{
					IntPtr num = *(IntPtr*)((byte*)current + IntPtr.Size);
					if (num != IntPtr.Zero)
					{
						Module1.ReleaseReference(num);
					}
					Module1.delete(current, (uint)(2 * IntPtr.Size));
				}
				ExecutorAddNative* created = (ExecutorAddNative*)Module1.@new((uint)(2 * IntPtr.Size));
				if (created != null)
				{
					*(IntPtr*)created = IntPtr.Zero;
					*(IntPtr*)((byte*)created + IntPtr.Size) = IntPtr.Zero;
				}
				ptr = created;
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

		~ExecutorAddHandle()
		{
			Dispose(false);
		}
	}
}
