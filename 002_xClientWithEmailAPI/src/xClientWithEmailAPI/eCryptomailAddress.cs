/*
 * Wraps a native cryptomail address: ToString prints its email, state, check result and
 * phone-number result, and Dispose releases the address handle.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
	internal partial class eCryptomailAddress : iCryptomailAddress
	{
		private readonly CryptomailAddressHandle mspAddress;

		public override string ToString()
		{
			object[] array = new object[4];
			string email = Email;
			array[0] = email;
			array[1] = State;
			array[2] = CheckResult;
			array[3] = SetPhoneNumberResult;
			return string.Format("Email:'{0}', State:{1}, CheckResult:{2}, SetPhoneNumberResult:{3}", array);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The handle is released only on explicit disposal; with disposing false nothing
			// happens here, and the handle's own finalizer covers that case.
			if (disposing)
			{
				((IDisposable)mspAddress).Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
