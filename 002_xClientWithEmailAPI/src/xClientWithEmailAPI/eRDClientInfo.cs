/*
 * Ties an account wrapper's lifetime to its native account handle: disposing resets the account
 * once and then always disposes the handle, even if the reset throws.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
	internal partial class eRDClientInfo : iClientInfo
	{
		protected readonly RdAccountHandle mspRdAccount;

		protected bool resetDone;

		private void ResetAccount()
		{
			// The flag makes the reset run at most once, however often Dispose is called.
			if (!resetDone)
			{
				resetDone = true;
				mspRdAccount.reset();
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ResetAccount();
				}
				finally
				{
					((IDisposable)mspRdAccount).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
