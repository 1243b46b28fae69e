/*
 * The half of eRDAccount over the core account: its state and info at the service, its executors
 * (authorization, password change), logging out, and the core's notices passed on through its
 * RaiseEvent overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using xClientInterfaces;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	internal partial class eRDAccount
	{
		private readonly eRDAccounts owner;

		public unsafe eRDAccount(CoreRDAccount core, eRDAccounts owner) : base(core)
		{
			this.owner = owner;
			mspStateHandler = new StateHandlerHandle();
			Native.Assign(mspStateHandler.getref(), core.Listeners.Add(OnNotice));
			mspLogoutHandler = new LogoutHandlerHandle();
			Native.Assign(mspLogoutHandler.getref(), core.LogoutListeners.Add(e => RaiseEvent(new LogoutCompleteEventArgs())));
		}

		/// <summary>The core account; null once the account is disposed.</summary>
		internal unsafe CoreRDAccount Core => mspRdAccount.op_Implicit() ? Native.Get<CoreRDAccount>(mspRdAccount.op_MemberSelection()) : null;

		private void OnNotice(EventArgs e)
		{
			if (e is RDStateChangeEventArgs state)
			{
				RaiseEvent(state);
			}
			else
			{
				RaiseEvent(new InfoChangedEventArgs());
			}
		}

		public virtual string Service => Core.Service;

		public virtual string Email => Core.Email;

		public virtual eRDState State => Core.State;

		public virtual eRegistrationStatus RegistrationStatus => Core.RegistrationStatus;

		public virtual eRDServiceMode ServiceMode => Core.ServiceMode;

		public virtual eUserType UserType => Core.UserType;

		public virtual IEnumerable<sUserServiceDomain> UserDomains => Core.UserDomains;

		/// <summary>The countries whose phone numbers the service takes for external recipients.</summary>
		public virtual IEnumerable<iCountryPhoneCode> SupportedCountries =>
			CoreRDAccount.SupportedCountries.Select(c => (iCountryPhoneCode)new eCountryPhoneCode(c[0], c[1])).ToList();

		public virtual iRDAuthorizationExecutor GetAuthorizingExecutor()
		{
			Logger.Info("> GetAuthorizingExecutor()");
			authorization = new eRDAuthorizationExecutor(this, Core.GetAuthorizingExecutor());
			return authorization;
		}

		public virtual iRDChangingExecutor GetChangingExecutor()
		{
			Logger.Info("> GetChangingExecutor()");
			return new eRDChangingPassword(this, Core.GetChangingExecutor());
		}

		public virtual eRDAccountLogoutStartResult Logout()
		{
			Logger.Info("> Logout()");
			return Core.Logout();
		}

		private void heq()
		{
			if (isDisposed)
			{
				return;
			}
			isDisposed = true;
			authorization?.Dispose();
			extraLock?.Dispose();
		}
	}
}
