/*
 * The half of eRDChangingPassword over the core: it checks the current password and sets the new
 * one, and passes the core's steps on through RaiseEvent, keeping the state and fail of the last notice.
 */
using System;
using xClientInterfaces;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	internal partial class eRDChangingPassword
	{
		private readonly eRDAccount account;
		private eRDChangingPasswordState state = eRDChangingPasswordState.START;
		private eRDAuthorizationExecutorFail fail = eRDAuthorizationExecutorFail.SUCCESS;

		public eRDChangingPassword(eRDAccount account, CoreRDChangePassword core)
		{
			this.account = account;
			mspRdAccount = new RdAccountHandle(account.Core);
			mspExecutor = new MspExecutorChangingPassword(core);
			mspHandler = new MspHandlerChangingPassword(core.Listeners.Add(OnStateChange));
		}

		private CoreRDChangePassword Core => mspExecutor.Target<CoreRDChangePassword>();

		private void OnStateChange(CoreStateChange<eRDChangingPasswordState, eRDAuthorizationExecutorFail> change)
		{
			state = change.Curr;
			fail = change.Error;
			RaiseEvent(new RDChangingPasswordEventArgs(change.Curr, change.Prev));
		}

		public virtual eRDChangingPasswordState State => state;

		private eRDAuthorizationExecutorFail GetCurrentFail() => fail;

		public virtual TimeSpan NextTryAfter => Core.NextTryAfter;

		public virtual bool CheckBusy() => state > eRDChangingPasswordState.START && state < eRDChangingPasswordState.SUCCESS_SET;

		public virtual eRDAccountChangePasswordStartResult Start()
		{
			account.Logger.Info("> ChangePassword.Start()");
			return Core.Start();
		}

		public virtual eRDExecutorStartResult CheckPassword(string password)
		{
			account.Logger.Info("> ChangePassword.CheckPassword()");
			return Core.CheckPassword(password);
		}

		public virtual eRDExecutorStartResult SetupPassword(string password)
		{
			account.Logger.Info("> ChangePassword.SetupPassword()");
			return Core.SetupPassword(password);
		}

		public virtual void Cancel()
		{
			account.Logger.Info("> ChangePassword.Cancel()");
			Core.Cancel();
		}

		private void Destroy()
		{
			if (!isDisposed)
			{
				isDisposed = true;
				mspHandler.reset();
			}
		}
	}
}
