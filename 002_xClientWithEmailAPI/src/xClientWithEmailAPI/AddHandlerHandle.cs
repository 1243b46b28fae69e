/*
 * Manages an 8-byte native block for an add handler, read through op_MemberSelection as an
 * eEAAddHandler pointer. Release, on Dispose or finalization, hands a nonzero second word to
 * Module1.ebc, deletes the block and nulls ptr. reset passes a set block to Module1.eyy and swaps
 * in a zeroed one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using std;

namespace xClientWithEmailAPI
{
	public sealed class AddHandlerHandle : IDisposable
	{
		private unsafe AddHandlerNative* ptr;

		public unsafe AddHandlerNative* getref()
		{
			return ptr;
		}

		private unsafe void ReleaseOnFinalize()
		{
			AddHandlerNative* intPtr = ptr;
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
			AddHandlerNative* intPtr = ptr;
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

		[SpecialName]
		public unsafe eEAAddHandler* op_MemberSelection()
		{
			return *(eEAAddHandler**)ptr;
		}

		public unsafe void reset()
		{
			AddHandlerNative* intPtr = ptr;
			// A null ptr or a zero first word leaves reset with nothing to do, so a second reset
			// in a row does nothing.
			if (intPtr != null && *(int*)intPtr != 0)
			{
				Module1.eyy(intPtr);
				AddHandlerNative* current = ptr;
				if (current != null)
				{
					uint num = *(uint*)((byte*)current + 4);
					if (num != 0)
					{
						Module1.ebc(num);
					}
					Module1.delete(current, 8u);
				}
				// The new block's words are zeroed only when allocation returned non-null; ptr
				// takes the result either way.
				AddHandlerNative* created = (AddHandlerNative*)Module1.@new(8u);
				if (created != null)
				{
					*(int*)created = 0;
					*(int*)((byte*)created + 4) = 0;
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

		~AddHandlerHandle()
		{
			Dispose(false);
		}
	}
}
