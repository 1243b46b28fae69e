/*
 * Manages a two-word native block for an add handler, read through op_MemberSelection as an
 * eEAAddHandler pointer. Release, on Dispose or finalization, hands a nonzero second word to
 * Module1.ReleaseReference, deletes the block and nulls ptr. reset passes a set block to Module1.DetachTarget and swaps
 * in a zeroed one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using std;

namespace xClientWithEmailAPI
{
	public sealed partial class AddHandlerHandle : IDisposable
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
			AddHandlerNative* intPtr = ptr;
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
		public unsafe eEAAddHandler* op_MemberSelection()
		{
			return *(eEAAddHandler**)ptr;
		}

		public unsafe void reset()
		{
			AddHandlerNative* intPtr = ptr;
			// A null ptr or a zero first word leaves reset with nothing to do, so a second reset
			// in a row does nothing.
			if (intPtr != null && *(IntPtr*)intPtr != IntPtr.Zero)
			{
				Module1.DetachTarget(intPtr);
				AddHandlerNative* current = ptr;
				if (current != null)
				{
					IntPtr num = *(IntPtr*)((byte*)current + IntPtr.Size);
					if (num != IntPtr.Zero)
					{
						Module1.ReleaseReference(num);
					}
					Module1.delete(current, (uint)(2 * IntPtr.Size));
				}
				// The new block's words are zeroed only when allocation returned non-null; ptr
				// takes the result either way.
				AddHandlerNative* created = (AddHandlerNative*)Module1.@new((uint)(2 * IntPtr.Size));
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

		~AddHandlerHandle()
		{
			Dispose(false);
		}
	}
}
