/*
 * The half of eRDAddExecutor over the core: it adds the account at a service and passes the core's
 * steps on through RaiseEvent, keeping the state and result of the last notice passed on.
 */
using xClientInterfaces;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	internal partial class eRDAddExecutor
	{
		private eRDAAddExecutorState state = eRDAAddExecutorState.START;
		private eRDAAddExecutorResult result = eRDAAddExecutorResult.NONE;

		public eRDAddExecutor(string service, eRDAccounts rdAccounts)
		{
			service_ = service;
			rdAccounts_ = rdAccounts;
			CoreRDAddExecutor core = rdAccounts.Core.GetAddExecutor(service);
			addExecutor_ = new AddExecutor(core);
			addHandler_ = new AddHandler(core.Listeners.Add(OnStateChange));
		}

		private void OnStateChange(CoreStateChange<eRDAAddExecutorState, eRDAAddExecutorResult> change)
		{
			state = change.Curr;
			result = change.Error;
			RaiseEvent(new RDAddStateChangeEventArgs(change.Curr, change.Prev));
		}

		public virtual eRDAAddExecutorState State => state;

		public virtual eRDAAddExecutorResult Result => result;

		public virtual string ServiceId => service_;

		public virtual bool IsComplete => state == eRDAAddExecutorState.SUCCESS || state == eRDAAddExecutorState.FAIL || state == eRDAAddExecutorState.CANCELLED;

		public virtual bool IsSuccess => state == eRDAAddExecutorState.SUCCESS;

		public virtual eRDAccountAddStartResult Start()
		{
			Logger.Info("> Start('{0}')", service_);
			return addExecutor_.Target<CoreRDAddExecutor>().Start();
		}

		private void Destroy()
		{
			if (!isDisposed_)
			{
				isDisposed_ = true;
				addHandler_.reset();
			}
		}
	}
}
