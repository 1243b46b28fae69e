/*
 * Exposes an iRDAccount's service, email, user type and domain list for display, and tracks
 * whether the account is in read-only service mode. The mode follows the account's
 * ServiceModeChange event until CleanUpManagedResources unsubscribes and disposes the domains.
 */
using MVVM;
using xClientInterfaces;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DesktopApp.Extensions;

namespace DesktopApp.ViewModels
{
	public class eRDAccountVM : eDisposableBaseVM
	{
		private readonly iRDAccount rdAccount;

		private bool isRegistered;
		private bool isReadOnlyMode;

		public event EventHandler OnIsReadOnlyModeChanged;

		public eRDAccountVM(iRDAccount _rdAccount)
		{
			// With a null account the constructor returns early, leaving Service and UserDomains
			// null; Email is then null and Type is UNKNOWN.
			if (_rdAccount is null)
				return;

			rdAccount = _rdAccount;
			Service = _rdAccount.ClientId.ServiceId;
			rdAccount.ServiceModeChange += RdAccount_ServiceModeChange;

			UserDomains = new ObservableCollection<eUserServiceDomainVM>();
			UserDomains.Init(rdAccount);

			// Registration is read once here and is not updated later.
			isRegistered = _rdAccount.RegistrationStatus == eRegistrationStatus.ON;

			SetIsReadOnlyMode(_rdAccount.ServiceMode);
		}

		protected override void CleanUpManagedResources()
		{
			if (rdAccount != null)
				rdAccount.ServiceModeChange -= RdAccount_ServiceModeChange;

			if (UserDomains != null && UserDomains.Any())
			{
				UserDomains.ToList().ForEach(ud => { ud.Dispose(); });
				UserDomains.Clear();
			}

			base.CleanUpManagedResources();
		}

		private void SetIsReadOnlyMode(eRDServiceMode _mode)
		{
			IsReadOnlyMode = _mode == eRDServiceMode.READ_ONLY;
		}

		private void RdAccount_ServiceModeChange(object sender, RDServiceModeChangeArgs e)
		{
			SetIsReadOnlyMode(e.ServiceMode);
		}

		public string Service { get; }

		public string Email => rdAccount?.ClientId.EmailLogin;

		public eUserType Type => rdAccount?.UserType ?? eUserType.UNKNOWN;

		public ObservableCollection<eUserServiceDomainVM> UserDomains { get; }

		public bool IsUnregistered => !isRegistered;

		public bool IsReadOnlyMode
		{
			// An unregistered account always reports false, whatever mode was stored.
			get => isRegistered && isReadOnlyMode;
			set
			{
				// The event fires only when SetProperty reports a change of the stored flag, even
				// if the getter's result stays false for an unregistered account.
				if (SetProperty(ref isReadOnlyMode, value))
					OnIsReadOnlyModeChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
