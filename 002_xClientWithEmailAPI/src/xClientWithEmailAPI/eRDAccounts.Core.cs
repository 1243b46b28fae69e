/*
 * The half of eRDAccounts over the core's list of an email account's RD accounts: the accounts,
 * finding them, adding them (eRDAddExecutor) and removing them (RemoveComplete follows).
 */
using System;
using System.Collections.Generic;
using xClientInterfaces;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	internal partial class eRDAccounts
	{
		private readonly eEmailAccount account;

		public unsafe eRDAccounts(CoreRDAccounts core, eEmailAccount account)
		{
			this.account = account;
			this.rdAccounts = (xClientWithEmail.iRDAccounts*)Native.New(core);
			this.items = new List<eRDAccount>();
			// The stand-in service writes what it sends the user (an approve code) to the app's log.
			core.Logger = Logger;
			this.mspRemoveHandler = new RemoveHandlerHandle(core.RemoveListeners.Add(service => RaiseEvent(new RDRemoveCompleteEventArgs(service))));
		}

		internal unsafe CoreRDAccounts Core => Native.Get<CoreRDAccounts>(rdAccounts);

		/// <summary>Wraps the core's accounts that have no wrapper yet.</summary>
		internal void UpdateItems()
		{
			foreach (CoreRDAccount core in Core.Items)
			{
				if (!items.Exists(item => item.Core == core))
				{
					items.Add(new eRDAccount(core, this));
				}
			}
		}

		public virtual xClientInterfaces.iRDAccount Find(string service)
		{
			UpdateItems();
			return items.Find(new FindRdAccountPredicate(service).IsMatch);
		}

		public virtual eRDAccountRemoveStartResult Remove(string service)
		{
			Logger.Info("> Remove('{0}')", service);
			return Core.Remove(service);
		}

		private unsafe void Destroy()
		{
			if (isDisposed)
			{
				return;
			}
			isDisposed = true;
			foreach (eRDAccount item in items)
			{
				item.Dispose();
			}
			items.Clear();
			Native.Release(rdAccounts);
			rdAccounts = null;
		}
	}
}
