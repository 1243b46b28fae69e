/*
 * The half of eRDAuthorizationExecutor over the core: it starts signing the account in and answers
 * what the service asks (password set or check, approve code, restore), and passes the core's steps on
 * through RaiseEvent, keeping the state and fail of the last notice passed on.
 */
using System;
using xClientInterfaces;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	internal partial class eRDAuthorizationExecutor
	{
		private eRDAuthorizationState state = eRDAuthorizationState.START;
		private eRDAuthorizationExecutorFail fail = eRDAuthorizationExecutorFail.SUCCESS;

		public eRDAuthorizationExecutor(eRDAccount account, CoreRDAuthorization core)
		{
			rdAccount = account;
			mspExecutor = new MspExecutor2(core);
			mspHandler = new MspHandler2(core.Listeners.Add(OnStateChange));
		}

		private CoreRDAuthorization Core => mspExecutor.Target<CoreRDAuthorization>();

		private void OnStateChange(CoreStateChange<eRDAuthorizationState, eRDAuthorizationExecutorFail> change)
		{
			state = change.Curr;
			fail = change.Error;
			RaiseEvent(new RDAuthorizationStateEventArgs(change.Curr, change.Prev));
		}

		public virtual eRDAuthorizationState State => state;

		public virtual eRDAuthorizationExecutorFail CurrentFail => fail;

		public virtual TimeSpan NextTryAfter => Core.NextTryAfter;

		public virtual string PhoneNumberHint => Core.PhoneNumberHint;

		public virtual Version VersionRecommended => Core.VersionRecommended;

		public virtual Version VersionRequired => Core.VersionRequired;

		public virtual eRDAccountAuthorizeStartResult Start()
		{
			Logger.Info("> Start()");
			return Core.Start();
		}

		public virtual eRDExecutorStartResult SetupApproveCode(string code)
		{
			Logger.Info("> SetupApproveCode()");
			return Core.SetupApproveCode(code);
		}

		public virtual eRDExecutorStartResult RequestApproveCodeResend()
		{
			Logger.Info("> RequestApproveCodeResend()");
			return Core.RequestApproveCodeResend();
		}

		public virtual eRDExecutorStartResult SetupPassword(string password)
		{
			Logger.Info("> SetupPassword()");
			return Core.SetupPassword(password);
		}

		public virtual eRDExecutorStartResult CheckPassword(string password)
		{
			Logger.Info("> CheckPassword()");
			return Core.CheckPassword(password);
		}

		public virtual eRDExecutorStartResult RestoreStart()
		{
			Logger.Info("> RestoreStart()");
			return Core.RestoreStart();
		}

		public virtual void Cancel()
		{
			Logger.Info("> Cancel()");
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
