/*
 * The half of eEmailAccounts over the core's account list: the accounts, finding them, adding them
 * through an add executor (whose state changes are passed on as AddingStateChange) and removing them
 * (a removed account is released once its RemoveComplete has been raised).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using xClientInterfaces;
using xClientWithEmail;
using EmailAccounts = xClientWithEmail.iEmailAccounts;

namespace xClientWithEmailAPI
{
	internal partial class eEmailAccounts
	{
		private readonly eClient client;

		/// <summary>Removed accounts, kept usable until their RemoveComplete has been raised.</summary>
		private readonly List<eEmailAccount> removing = new List<eEmailAccount>();

		public unsafe eEmailAccounts(eClient client)
		{
			this.client = client;
			this.emailAccounts = (EmailAccounts*)Native.New(client.Core.EmailAccounts);
			this.executors = new List<eEAAddExecutor>();
			this.items = new Dictionary<string, eEmailAccount>(StringComparer.OrdinalIgnoreCase);
			this.mspRemoveHandler = new RemoveHandle(Core.RemoveListeners.Add(e =>
			{
				RaiseEvent(e);
				ReleaseRemoved(e.Email);
			}));
		}

		private unsafe CoreEmailAccounts Core => Native.Get<CoreEmailAccounts>(emailAccounts);

		internal eClient Client => client;

		public virtual IEnumerable<iEmailAccount> Items => Core.Items.Select(Wrap).ToList();

		private eEmailAccount Wrap(CoreEmailAccount account)
		{
			if (!items.TryGetValue(account.Data.Email, out eEmailAccount item))
			{
				item = new eEmailAccount(account, this);
				items.Add(account.Data.Email, item);
			}
			return item;
		}

		public virtual iEmailAccount Find(string email)
		{
			CoreEmailAccount account = Core.Find(email);
			return account == null ? null : Wrap(account);
		}

		public virtual eEAAddStartResult Add(string email, string password)
		{
			return AddSimple(eEmailServiceType.SMTP_IMAP, email, email, password, false, string.Empty);
		}

		public virtual eEAAddStartResult AddSimple(eEmailServiceType serviceType, string email, string login, string password, bool sendWithoutAuthorize, string ewsUrl)
		{
			Logger.Info("> AddSimple(type:{0}, email:'{1}', login:'{2}', sendWithoutAuthorize:{3}, ews:'{4}')", serviceType, email, login, sendWithoutAuthorize, ewsUrl);
			eEAAddStartResult result = Core.AddSimple(serviceType, email, login, password, sendWithoutAuthorize, ewsUrl, out CoreAddExecutor executor);
			Start(executor);
			return result;
		}

		public virtual eEAAddStartResult AccountAddOAuth2(eEmailServiceType serviceType)
		{
			Logger.Info("> AccountAddOAuth2(type:{0})", serviceType);
			eEAAddStartResult result = Core.AddOAuth2(serviceType, out CoreAddExecutor executor);
			Start(executor);
			return result;
		}

		private void Start(CoreAddExecutor core)
		{
			if (core != null)
			{
				var executor = new eEAAddExecutor(core);
				executor.StateChange += (sender, e) => raise_AddingStateChange(sender, e);
				executors.Add(executor);
			}
		}

		public virtual eEARemoveStartResult Remove(string email)
		{
			Logger.Info("> Remove('{0}')", email);
			eEARemoveStartResult result = Core.Remove(email);
			if (result == eEARemoveStartResult.SUCCESS && items.TryGetValue(email, out eEmailAccount item))
			{
				items.Remove(email);
				removing.Add(item);
			}
			return result;
		}

		private void ReleaseRemoved(string email)
		{
			foreach (eEmailAccount item in removing.Where(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)).ToList())
			{
				removing.Remove(item);
				item.Dispose();
			}
		}

		private unsafe void ReleaseAccounts()
		{
			if (isDisposed)
			{
				return;
			}
			isDisposed = true;
			foreach (eEAAddExecutor executor in executors)
			{
				executor.Dispose();
			}
			executors.Clear();
			foreach (eEmailAccount item in items.Values.Concat(removing))
			{
				item.Dispose();
			}
			items.Clear();
			removing.Clear();
			Native.Release(emailAccounts);
			emailAccounts = null;
		}
	}
}
