/*
 * Wraps a native client pointer and republishes its notifications as .NET events. State changes
 * and email-link access checks arrive through the iListener RaiseEvent overloads. Each overload
 * logs a summary through a lazily created logger and then invokes the matching event.
 * EmailAccounts and Cryptomail return their cached wrappers only while the native pointer is set.
 * Explicit disposal calls ReleaseClient and then disposes the state-change handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using xClientInterfaces;
using xClient = xClientWithEmail.iClient;
using Client = xClientInterfaces.Client;

namespace xClientWithEmailAPI
{
	internal partial class eClient : iClient, iListener<ClientStateChangeEventArgs>, iListener<Client.CheckEmailsAccessByLinkEventArgs>, IDisposable
	{
		/// <summary>
		/// Holds the multicast delegate behind StateChange. The add and remove accessors are
		/// Synchronized, so they lock on this instance and concurrent subscribers cannot overwrite
		/// each other's Combine or Remove.
		/// </summary>
		private EventHandler<ClientStateChangeEventArgs> stateChangeHandler;

		private EventHandler<Client.CheckEmailsAccessByLinkEventArgs> checkEmailsAccessByLinkHandler;

		private Version version;

		private unsafe xClient* pClient;

		private readonly StateChangeHandle mspStateHandler;

		private iEmailAccounts emailAccounts;

		private iCryptomail cryptomail;

		private Dictionary<int, CheckEmailsHandler> checkHandlers;

		private bool isDisposed;

		private iLogger logger;

        public virtual event EventHandler<ClientStateChangeEventArgs> StateChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				stateChangeHandler = (EventHandler<ClientStateChangeEventArgs>)Delegate.Combine(stateChangeHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				stateChangeHandler = (EventHandler<ClientStateChangeEventArgs>)Delegate.Remove(stateChangeHandler, value);
			}
		}

		[SpecialName]
		protected virtual void raise_StateChange(object value0, ClientStateChangeEventArgs value1)
		{
			// Copying the delegate to a local before the null check means an unsubscribe on
			// another thread cannot leave a null delegate to invoke.
			EventHandler<ClientStateChangeEventArgs> eventHandler = stateChangeHandler;
			if ((object)eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		public virtual event EventHandler<Client.CheckEmailsAccessByLinkEventArgs> CheckEmailsAccessByLinkComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				checkEmailsAccessByLinkHandler = (EventHandler<Client.CheckEmailsAccessByLinkEventArgs>)Delegate.Combine(checkEmailsAccessByLinkHandler, (Delegate)value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				checkEmailsAccessByLinkHandler = (EventHandler<Client.CheckEmailsAccessByLinkEventArgs>)Delegate.Remove(checkEmailsAccessByLinkHandler, (Delegate)value);
			}
		}

		[SpecialName]
		protected virtual void raise_CheckEmailsAccessByLinkComplete(object value0, Client.CheckEmailsAccessByLinkEventArgs value1)
		{
			EventHandler<Client.CheckEmailsAccessByLinkEventArgs> eventHandler = checkEmailsAccessByLinkHandler;
			if ((object)eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		public virtual unsafe iEmailAccounts EmailAccounts
		{
			get
			{
				// A null native pointer means there is no live client, so null is returned instead
				// of the cached accounts wrapper.
				if (pClient == null)
				{
					return (iEmailAccounts)null;
				}
				return emailAccounts;
			}
		}

		public virtual unsafe iCryptomail Cryptomail
		{
			get
			{
				// The Cryptomail getter applies the same rule as EmailAccounts: while pClient is
				// null it returns null, whatever the cryptomail field holds.
				if (pClient == null)
				{
					return (iCryptomail)null;
				}
				return cryptomail;
			}
		}

		public virtual void RaiseEvent(Client.CheckEmailsAccessByLinkEventArgs A_0)
		{
			// The log arguments are the link, the result and the count of email-access entries. If
			// EmailsAccess is null, reading Length throws before the event is raised.
			object[] obj2 = new object[3];
			obj2[0] = A_0.Link;
			ValueType valueType2 = (ValueType)A_0.Result;
			obj2[1] = valueType2;
			ValueType valueType3 = (ValueType)A_0.EmailsAccess.Length;
			obj2[2] = valueType3;
			Logger.Info(" + CheckEmailsAccessByLink({0}, result:{1}, EmailsAccess[{2}])", obj2);
			// Logging comes before the handlers run, so the entry is written even if a subscriber
			// throws.
			raise_CheckEmailsAccessByLinkComplete(this, A_0);
		}

		public virtual void RaiseEvent(ClientStateChangeEventArgs A_0)
		{
			ValueType valueType = (ValueType)A_0.CurrState;
			Logger.Info(" + StateChange({0})", new object[] { valueType });
			raise_StateChange(this, A_0);
		}

		internal unsafe xClient* Client => pClient;

        private iLogger Logger
		{
			get
			{
				// The logger is fetched from eClientManager's log manager, under the LT_API_CLIENT
				// type, on first use and then cached.
				if (logger == null)
				{
					iLogManager logManager = eClientManager.GetLogManager();
					logger = logManager.GetLogger(eLogTypes.eLogClient);
				}
				return logger;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool A_0)
		{
			// Only the explicit path releases anything; a call with false does nothing here.
			if (A_0)
			{
				try
				{
					ReleaseClient();
				}
				finally
				{
					// Running this in finally disposes the state-change handle even when
					// ReleaseClient throws.
					mspStateHandler.Dispose();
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
