/*
 * Exposes a native account as .NET events: each RaiseEvent overload logs a line through a lazily
 * created logger and then raises the matching event with this account as sender. Event add and
 * remove are synchronized on the instance, and each raise copies the delegate field before calling
 * it. Dispose calls heq, then the base class reset and account release, then frees the logout and
 * state handler handles. Each step sits in a finally, so later steps still run if an earlier one
 * throws.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
	internal partial class eRDAccount : eRDClientInfo, iRDAccount, iRDAccountListener
	{
		private EventHandler<RDStateChangeEventArgs> stateChanged;

		private EventHandler passwordObsolete;

		private EventHandler logoutComplete;

		private EventHandler<RDServiceModeChangeArgs> serviceModeChange;

		private EventHandler infoChanged;

		private eRDAuthorizationExecutor authorization;

		private iRDAExtraLock extraLock;

		private readonly StateHandlerHandle mspStateHandler;

		private readonly LogoutHandlerHandle mspLogoutHandler;

		private iLogger logger;

		private bool isDisposed;

		/// <summary>
		/// Doubled braces in the format string print literal braces, so the result is wrapped in {
		/// and } around the five labelled fields.
		/// </summary>
		public override string ToString()
		{
			object[] array = new object[5];
			string emailLogin = ClientId.EmailLogin;
			array[0] = emailLogin;
			string serviceId = ClientId.ServiceId;
			array[1] = serviceId;
			array[2] = UserType;
			array[3] = RegistrationStatus;
			array[4] = State;
			return string.Format("{{Email:'{0}', ServiceId:'{1}', Type:{2}, RegistrationStatus:{3}, State:{4}}}", array);
		}

		public virtual event EventHandler<RDStateChangeEventArgs> StateChanged
		{
			// Synchronized on an instance accessor locks the account object, so concurrent
			// subscribes and unsubscribes cannot lose a handler; the same holds for the other four
			// events.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				stateChanged = (EventHandler<RDStateChangeEventArgs>)Delegate.Combine(stateChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				stateChanged = (EventHandler<RDStateChangeEventArgs>)Delegate.Remove(stateChanged, value);
			}
		}

		[SpecialName]
		protected virtual void raise_StateChanged(object value0, RDStateChangeEventArgs value1)
		{
			// Reading the field into a local first means a handler removed on another thread
			// between the null check and the call cannot cause a null invocation.
			EventHandler<RDStateChangeEventArgs> eventHandler = stateChanged;
			if (eventHandler != null)
			{
				eventHandler.Invoke(value0, value1);
			}
		}

		public virtual event EventHandler PasswordObsolete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				passwordObsolete = (EventHandler)Delegate.Combine(passwordObsolete, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				passwordObsolete = (EventHandler)Delegate.Remove(passwordObsolete, value);
			}
		}

		[SpecialName]
		protected virtual void raise_PasswordObsolete(object value0, EventArgs value1)
		{
			EventHandler eventHandler = passwordObsolete;
			if (eventHandler != null)
			{
				eventHandler.Invoke(value0, value1);
			}
		}

		public virtual event EventHandler LogoutComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				logoutComplete = (EventHandler)Delegate.Combine(logoutComplete, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				logoutComplete = (EventHandler)Delegate.Remove(logoutComplete, value);
			}
		}

		[SpecialName]
		protected virtual void raise_LogoutComplete(object value0, EventArgs value1)
		{
			EventHandler eventHandler = logoutComplete;
			if (eventHandler != null)
			{
				eventHandler.Invoke(value0, value1);
			}
		}

		public virtual event EventHandler<RDServiceModeChangeArgs> ServiceModeChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				serviceModeChange = (EventHandler<RDServiceModeChangeArgs>)Delegate.Combine(serviceModeChange, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				serviceModeChange = (EventHandler<RDServiceModeChangeArgs>)Delegate.Remove(serviceModeChange, value);
			}
		}

		[SpecialName]
		protected virtual void raise_ServiceModeChange(object value0, RDServiceModeChangeArgs value1)
		{
			EventHandler<RDServiceModeChangeArgs> eventHandler = serviceModeChange;
			if (eventHandler != null)
			{
				eventHandler.Invoke(value0, value1);
			}
		}

		public virtual event EventHandler InfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				infoChanged = (EventHandler)Delegate.Combine(infoChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				infoChanged = (EventHandler)Delegate.Remove(infoChanged, value);
			}
		}

		[SpecialName]
		protected virtual void raise_InfoChanged(object value0, EventArgs value1)
		{
			EventHandler eventHandler = infoChanged;
			if (eventHandler != null)
			{
				eventHandler.Invoke(value0, value1);
			}
		}

		public virtual iRDAExtraLock ExtraLock
		{
			get
			{
				// Created on first access and cached; later calls return the same eExtraLock bound
				// to this account.
				if (extraLock == null)
				{
					extraLock = new eExtraLock(this);
				}
				return extraLock;
			}
		}

		public virtual void RaiseEvent(InfoChangedEventArgs args)
		{
			// Each overload logs before raising, so the log shows the event even when no handler
			// is subscribed.
			Logger.Info(" + InfoChanged()", new object[0]);
			raise_InfoChanged(this, args);
		}

		public virtual void RaiseEvent(LogoutCompleteEventArgs args)
		{
			Logger.Info(" + LogoutComplete()", new object[0]);
			raise_LogoutComplete(this, args);
		}

		public virtual void RaiseEvent(PasswordObsoleteEventArgs args)
		{
			Logger.Info(" + PasswordObsolete()", new object[0]);
			raise_PasswordObsolete(this, args);
		}

		public virtual void RaiseEvent(RDServiceModeChangeArgs args)
		{
			iLogger logger = Logger;
			object[] obj = new object[2];
			obj[0] = args.ServiceMode;
			obj[1] = args.ServiceReadOnlyReason;
			logger.Info(" + ServiceModeChange(serviceMode:{0}, serviceReadOnlyReason{1})", obj);
			raise_ServiceModeChange(this, args);
		}

		public virtual void RaiseEvent(RDStateChangeEventArgs args)
		{
			iLogger logger = Logger;
			object[] obj = new object[2];
			obj[0] = args.CurrState;
			obj[1] = args.PrevState;
			// The {0,-14} item pads the current state to 14 characters, left-aligned, so the
			// previous state lines up in the log.
			logger.Info(" + StateChange(curr:{0,-14}, prev:{1})", obj);
			raise_StateChanged(this, args);
		}

		public iLogger Logger
		{
			get
			{
				if (logger == null)
				{
					iLogManager logManager = eClientManager.GetLogManager();
					// Post-increment gives this logger the current counter value and advances
					// Module1.RdAccountLoggerCounter, so each account that creates a logger gets its own number.
					int num = Module1.RdAccountLoggerCounter++;
					logger = logManager.GetLogger(eLogTypes.eLogRdAccount, num);
				}
				return logger;
			}
		}

		public bool IsDisposed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isDisposed;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the disposing path releases the handles; finalization just forwards false to
			// the base class, which releases nothing in that case.
			if (disposing)
			{
				try
				{
					heq();
				}
				finally
				{
					try
					{
						// The base Dispose resets the native account once and disposes its handle
						// before the two handler handles are freed.
						base.Dispose(true);
					}
					finally
					{
						try
						{
							((IDisposable)mspLogoutHandler).Dispose();
						}
						finally
						{
							((IDisposable)mspStateHandler).Dispose();
						}
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
