/*
 * Owns one 8-byte native block for a state handler, which the constructor creates with both words
 * zeroed. The first word is read as the handler pointer, and the second is passed to Module1.ebc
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
			StateHandlerNative* intPtr = ptr;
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
			// After an explicit Dispose the block is already freed, so the finalizer is skipped.
			GC.SuppressFinalize(this);
		}

		~StateHandlerHandle()
		{
			Dispose(false);
		}

		public unsafe StateHandlerHandle()
		{
			StateHandlerNative* created = (StateHandlerNative*)Module1.@new(8u);
			if (created != null)
			{
				*(int*)created = 0;
				*(int*)((byte*)created + 4) = 0;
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
			// reset acts only when a handler pointer is set: it passes the block to Module1.gfv,
			// frees it and installs a new zeroed block, so afterwards op_Implicit is false.
			if (intPtr != null && *(int*)intPtr != 0)
			{
				Module1.gfv(intPtr);
				StateHandlerNative* current = ptr;
				if (current != null)
				{
					uint num = *(uint*)((byte*)current + 4);
					if (num != 0)
					{
						Module1.ebc(num);
					}
					Module1.delete(current, 8u);
				}
				StateHandlerNative* created = (StateHandlerNative*)Module1.@new(8u);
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
			StateHandlerNative* intPtr = ptr;
			// True only when a block exists and its first word is nonzero; after Dispose ptr is
			// null, so this returns false.
			return intPtr != null && *(int*)intPtr != 0;
		}
	}
}
