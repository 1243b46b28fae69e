/*
 * Owns one two-word native block for a state handler, which the constructor creates with both words
 * zeroed. The first word is read as the handler pointer, and the second is passed to Module1.ReleaseReference
 * on release. Dispose and the finalizer run the same release and null ptr, so a second call does
 * nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using std;

namespace xClientWithEmailAPI
{
	public sealed class StateHandlerHandle : IDisposable
	{
		private unsafe StateHandlerNative* ptr;

		private unsafe void ReleaseOnFinalize()
		{
			StateHandlerNative* intPtr = ptr;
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
			StateHandlerNative* intPtr = ptr;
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
			// After an explicit Dispose the block is already freed, so the finalizer is skipped.
			GC.SuppressFinalize(this);
		}

		~StateHandlerHandle()
		{
			Dispose(false);
		}

		public unsafe StateHandlerHandle()
		{
			StateHandlerNative* created = (StateHandlerNative*)Module1.@new((uint)(2 * IntPtr.Size));
			if (created != null)
			{
				*(IntPtr*)created = IntPtr.Zero;
				*(IntPtr*)((byte*)created + IntPtr.Size) = IntPtr.Zero;
			}
			ptr = created;
		}

		public unsafe StateHandlerNative* getref()
		{
			return ptr;
		}

		[SpecialName]
		public unsafe eRDStateHandler* op_MemberSelection()
		{
			return *(eRDStateHandler**)ptr;
		}

		public unsafe void reset()
		{
			StateHandlerNative* intPtr = ptr;
			// reset acts only when a handler pointer is set: it passes the block to Module1.DetachTarget,
			// frees it and installs a new zeroed block, so afterwards op_Implicit is false.
			if (intPtr != null && *(IntPtr*)intPtr != IntPtr.Zero)
			{
				Module1.DetachTarget(intPtr);
				StateHandlerNative* current = ptr;
				if (current != null)
				{
					IntPtr num = *(IntPtr*)((byte*)current + IntPtr.Size);
					if (num != IntPtr.Zero)
					{
						Module1.ReleaseReference(num);
					}
					Module1.delete(current, (uint)(2 * IntPtr.Size));
				}
				StateHandlerNative* created = (StateHandlerNative*)Module1.@new((uint)(2 * IntPtr.Size));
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
			StateHandlerNative* intPtr = ptr;
			// True only when a block exists and its first word is nonzero; after Dispose ptr is
			// null, so this returns false.
			return intPtr != null && *(IntPtr*)intPtr != IntPtr.Zero;
		}
	}
}
