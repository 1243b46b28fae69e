/*
 * The half of eExtraLock over the core account: whether the account is locked (the client was idle
 * for the drop-authorization timeout), unlocking it, and the lock's changes passed on as IsLockedChange.
 */
using xClientInterfaces;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	internal partial class eExtraLock
	{
		public eExtraLock(eRDAccount account)
		{
			this.account = account;
			mspExtraLockChangeHandler = new NativeBlock(account.Core.LockListeners.Add(e => RaiseEvent(new RDExtraLockChangeEventArgs(this.account))));
		}

		public virtual bool IsLocked => account.Core.IsLocked;

		public virtual eUnlockByPasswordResult UnlockByPassword(string password)
		{
			account.Logger.Info("> UnlockByPassword()");
			return account.Core.UnlockByPassword(password);
		}

		public virtual void UnlockByBIOProtection()
		{
			account.Logger.Info("> UnlockByBIOProtection()");
			account.Core.UnlockByBIOProtection();
		}

		private void Destroy()
		{
			mspExtraLockChangeHandler.reset();
			Cleanup();
		}
	}
}
