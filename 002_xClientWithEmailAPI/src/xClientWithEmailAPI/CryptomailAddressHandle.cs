/*
 * Holds a two-word native block for a cryptomail address, whose first word op_MemberSelection
 * returns as the address pointer. Dispose and the finalizer both pass a nonzero second word to
 * Module1.ReleaseReference, delete the block and null ptr, so a later release does nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using std;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	public sealed partial class CryptomailAddressHandle : IDisposable
	{
		private unsafe CryptomailAddressNative* ptr;

		private unsafe void ReleaseOnFinalize()
		{
			CryptomailAddressNative* intPtr = ptr;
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
			CryptomailAddressNative* intPtr = ptr;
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
		public unsafe iCryptomailAddress* op_MemberSelection()
		{
			// Reads the first word of the block directly and returns it as the address pointer.
			return *(iCryptomailAddress**)ptr;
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

		~CryptomailAddressHandle()
		{
			Dispose(false);
		}
	}
}
