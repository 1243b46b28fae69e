/*
 * Wraps a native email-accounts pointer and exposes add-progress and removal events. Removal
 * completions from the native side arrive through RaiseEvent. RaiseEvent logs the account's email
 * and forwards the arguments to RemoveComplete subscribers. Account wrappers are kept in a
 * dictionary keyed by string, alongside a list of eEAAddExecutor objects. Explicit disposal calls
 * ReleaseAccounts and then disposes the remove handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using xClientInterfaces;
using EmailAccounts = xClientWithEmail.iEmailAccounts;

namespace xClientWithEmailAPI
{
	internal partial class eEmailAccounts : iEmailAccounts, iListener<EARemoveCompleteEventArgs>, IDisposable
	{
		private EventHandler<EAAddStateChangeEventArgs> addingStateChangeHandler;

		private EventHandler<EARemoveCompleteEventArgs> removeCompleteHandler;

		/// <summary>
		/// The reference is readonly, but the list contents can still change.
		/// </summary>
		private readonly List<eEAAddExecutor> executors;

		private unsafe EmailAccounts* emailAccounts;

		private Dictionary<string, eEmailAccount> items;

		private readonly RemoveHandle mspRemoveHandler;

		private bool isDisposed;

		private iLogger logger;

        public virtual event EventHandler<EAAddStateChangeEventArgs> AddingStateChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Synchronized add and remove lock on this instance, so concurrent subscriptions
				// to AddingStateChange are not lost.
				addingStateChangeHandler = (EventHandler<EAAddStateChangeEventArgs>)Delegate.Combine(addingStateChangeHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				addingStateChangeHandler = (EventHandler<EAAddStateChangeEventArgs>)Delegate.Remove(addingStateChangeHandler, value);
			}
		}

		[SpecialName]
		protected virtual void raise_AddingStateChange(object value0, EAAddStateChangeEventArgs value1)
		{
			// Taking a local copy first keeps a concurrent unsubscribe from turning the delegate
			// null between the check and the call.
			EventHandler<EAAddStateChangeEventArgs> eventHandler = addingStateChangeHandler;
			if ((object)eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		public virtual event EventHandler<EARemoveCompleteEventArgs> RemoveComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				removeCompleteHandler = (EventHandler<EARemoveCompleteEventArgs>)Delegate.Combine(removeCompleteHandler, (Delegate)value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				removeCompleteHandler = (EventHandler<EARemoveCompleteEventArgs>)Delegate.Remove(removeCompleteHandler, (Delegate)value);
			}
		}

		[SpecialName]
		protected virtual void raise_RemoveComplete(object value0, EARemoveCompleteEventArgs value1)
		{
			EventHandler<EARemoveCompleteEventArgs> eventHandler = removeCompleteHandler;
			if ((object)eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		public virtual void RaiseEvent(EARemoveCompleteEventArgs A_0)
		{
			object[] obj2 = new object[1];
			string email = A_0.Email;
			obj2[0] = email;
			// The log entry is written before the handlers run, so it appears even if a subscriber
			// throws.
			Logger.Info(" + OnRemoveComplete({0})", obj2);
			raise_RemoveComplete(this, A_0);
		}

		private iLogger Logger
		{
			get
			{
				if (logger == null)
				{
					// This logger uses the LT_API_EMAIL_ACCOUNTS type, separate from the client's
					// logger, and is created once on first access.
					iLogManager logManager = eClientManager.GetLogManager();
					logger = logManager.GetLogger(eLogTypes.eLogEAccounts);
				}
				return logger;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool A_0)
		{
			// A call with false skips the release entirely.
			if (A_0)
			{
				try
				{
					ReleaseAccounts();
				}
				finally
				{
					// Running this in finally disposes the remove handle even when ReleaseAccounts
					// throws.
					mspRemoveHandler.Dispose();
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
