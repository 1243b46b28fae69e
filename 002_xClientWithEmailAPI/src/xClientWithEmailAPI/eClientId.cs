/*
 * Wraps a native client identity, held through a ClientIdHandle, and exposes it as managed values.
 * The service id and email login are native strings, and the app type is a native enum; each is
 * read from its field of the handle's target and converted by NativeModule. IsValid
 * passes the same target to NativeModule.IsClientIdValid. Explicit disposal resets the handle and
 * then disposes it in a finally block, so the handle is disposed even if the reset throws.
 */
using System;
using System.Runtime.ExceptionServices;
using xClientInterfaces;
using AppTypeClient = xBase.eAppTypeClient;
using ClientStdString = NativeString;

namespace xClientWithEmailAPI
{
	internal partial class eClientId : iClientId
	{
		private readonly ClientIdHandle mspClientId;

		private void ReleaseClientId()
		{
			this.mspClientId.reset();
		}

		private void FinalizeClientId()
		{
			this.mspClientId.reset();
		}

		public virtual unsafe bool IsValid()
		{
			return NativeModule.IsClientIdValid(this.mspClientId.op_MemberSelection());
		}

		public virtual unsafe string ServiceId => NativeModule.Convert(&this.mspClientId.op_MemberSelection()->ServiceId);

		public virtual unsafe string EmailLogin => NativeModule.Convert(&this.mspClientId.op_MemberSelection()->EmailLogin);

		/// <summary>
		/// The app type is read as the native enum before NativeModule converts it to the managed
		/// eAppTypeClient.
		/// </summary>
		public virtual unsafe eAppTypeClient AppType => NativeModule.Convert(this.mspClientId.op_MemberSelection()->AppType);

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool A_0)
		{
			if (A_0)
			{
				try
				{
					ReleaseClientId();
				}
				finally
				{
					this.mspClientId.Dispose();
				}
			}
			else
			{
				FinalizeClientId();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

	}
}
