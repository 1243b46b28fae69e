/*
 * Keeps a map of load executors keyed by account login, service and link. GetLoader creates or
 * rebinds a loader and hooks the account's LogoutComplete, so a logout drops every loader for that
 * account. SetResourceRecalled does the same for the recipients' loaders of a link (the owner's
 * stays). Both go through RemoveLoaders, which
 * filters keys with an IComparing test, then cancels and disposes each match. GetSender builds a
 * fresh send executor on every call without keeping it, and Dispose cancels and disposes all
 * remaining loaders.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
	internal partial class eCryptomail : iCryptomail, IDisposable
	{
		/// <summary>
		/// Predicate over loader keys: RemoveLoaders drops each key for which Compare returns true,
		/// and U1 marshals the result as a one-byte boolean.
		/// </summary>
		public interface IComparing
		{
			[return: MarshalAs(UnmanagedType.U1)]
			bool Compare(string key);
		}

		private unsafe xClientWithEmail.iCryptomail* cryptomail;

		private Dictionary<string, eLoadExecutor> loaders;

		public unsafe eCryptomail(xClientWithEmail.iCryptomail* cryptomail)
		{
			this.cryptomail = cryptomail;
			loaders = new Dictionary<string, eLoadExecutor>();
			xClientWithEmail.Native.Get<xClientWithEmail.CoreCryptomail>(cryptomail).RecalledListeners.Add(OnResourceRecalled);
		}

		private void Clear()
		{
			Dictionary<string, eLoadExecutor>.ValueCollection.Enumerator enumerator = loaders.Values.GetEnumerator();
			if (enumerator.MoveNext())
			{
				do
				{
					eLoadExecutor current = enumerator.Current;
					eRDAccount rDAccount = current.RDAccount as eRDAccount;
					if (rDAccount != null)
					{
						rDAccount.LogoutComplete -= RdAccount_LogoutComplete;
					}
					current.Cancel();
					if (current != null)
					{
						((IDisposable)current).Dispose();
					}
				}
				while (enumerator.MoveNext());
			}
			loaders.Clear();
		}

		public unsafe virtual iCryptomailLoader GetLoader(iStealthLink link, iRDAccount account)
		{
			eLoadExecutor loader;
			string loaderKey = MakeLoaderKey(account, link);
			eRDAccount stAuthAccount = account as eRDAccount;
			if (!loaders.ContainsKey(loaderKey))
			{
				loader = new eLoadExecutor(cryptomail, link);
				loader.SetAccount(stAuthAccount);
				stAuthAccount.LogoutComplete += RdAccount_LogoutComplete;
				loaders.Add(loaderKey, loader);
			}
			else
			{
				loader = loaders[loaderKey];
				eRDAccount rDAccount = loader.RDAccount as eRDAccount;
				// An existing entry keeps its loader but is rebound to the incoming account when
				// its stored account is missing or disposed; the logout handler moves with it, so
				// only the live account can trigger removal.
				if (rDAccount == null || rDAccount.IsDisposed)
				{
					if (rDAccount != null)
					{
						rDAccount.LogoutComplete -= RdAccount_LogoutComplete;
					}
					loader.SetAccount(stAuthAccount);
					stAuthAccount.LogoutComplete += RdAccount_LogoutComplete;
				}
			}
			return loader;
		}

		public virtual void ReleaseLoader(iStealthLink link, iRDAccount account)
		{
			Dictionary<string, eLoadExecutor> dictionary = loaders;
			string loaderKey = MakeLoaderKey(account, link);
			// Only the map entry goes: unlike RemoveLoaders this neither cancels nor disposes the
			// loader, and an absent key is ignored.
			dictionary.Remove(loaderKey);
		}

		public virtual unsafe iCryptomailSender GetSender(iRDAccount account, out eClientCryptomailSendStartResult startResult)
		{
			eRDAccount stAuthAccount = account as eRDAccount;
			eSendExecutor eSendExecutor = new eSendExecutor(cryptomail);
			eSendExecutor.SetAccount(stAuthAccount);
			startResult = eSendExecutor.Init();
			return eSendExecutor;
		}

		public void SetResourceRecalled(iStealthLink link)
		{
			RemoveLoaders(new RecipientComparing(link, loaders));
		}

		private void RdAccount_LogoutComplete(object sender, EventArgs args)
		{
			if (sender is iRDAccount rdAccount)
			{
				rdAccount.LogoutComplete -= RdAccount_LogoutComplete;
				RemoveLoaders(new AccountComparing(rdAccount));
			}
		}

		private void RemoveLoaders(IComparing comparing)
		{
			// Keys are gathered first because removing from a Dictionary while enumerating its
			// Keys throws InvalidOperationException.
			List<string> list = new List<string>();
			foreach (string key in loaders.Keys)
			{
				if (comparing.Compare(key))
				{
					list.Add(key);
				}
			}
			foreach (string item in list)
			{
				if (loaders.ContainsKey(item))
				{
					eLoadExecutor loader = loaders[item];
					loaders.Remove(item);
					loader.Cancel();
					if (loader != null)
					{
						((IDisposable)loader).Dispose();
					}
				}
			}
		}

		private string MakeLoaderKey(iRDAccount account, iStealthLink link)
		{
			string serviceId = account.ClientId.ServiceId;
			string emailLogin = account.ClientId.EmailLogin;
			// For login "a@x" and service "s1" the key is "a@x|s1|" plus the link's string form,
			// so one account gets one loader per link.
			return $"{emailLogin}|{serviceId}|{link}";
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Clear();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
