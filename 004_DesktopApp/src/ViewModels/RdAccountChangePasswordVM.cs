/*
 * Backs a view for changing an iRDAccount's password by checking the three password fields locally
 * and then driving an iRDChangingExecutor through its states. ProceedAction creates or reuses the
 * executor. The executor's StateChange events route through OnExecutorStateChanged, which sends
 * the current password, then the new one, and goes back on success. Errors from the local checks
 * or from the executor land in ErrorText, which sets HasError and so disables ProceedCommand until
 * a password field is edited.
 */
using DesktopApp.Commands;
using DesktopApp.Extensions;
using DesktopApp.Navigation;
using DesktopApp.Properties;
using DesktopApp.Utils;
using System.Collections.ObjectModel;
using System;
using System.Linq;
using System.Windows.Input;
using xClientInterfaces;

namespace DesktopApp.ViewModels
{
	internal class RdAccountChangePasswordVM : BaseVM
	{
		private readonly iRDAccount rd;
		/// <summary>
		/// Null until the first proceed, and null again after a failure or cleanup; ProceedAction
		/// recreates it when needed.
		/// </summary>
		private iRDChangingExecutor executor;
		private string rdPassword;
		private string newRdPassword;
		private string confirmRdPassword;
		private string errorText;
		private bool hasError;
		/// <summary>
		/// Starts true, is set false when a validated proceed begins, and is set back to true
		/// whenever an error is shown.
		/// </summary>
		private bool isWaiting;
		private bool isProceedEnabled;

		public ICommand ProceedCommand { get; }

		public ObservableCollection<eUserServiceDomainVM> UserDomains { get; }

		public override string Service => rd.ClientId.ServiceId;
		public eUserType Type => rd.UserType;

		public string RdPassword
		{
			get => rdPassword;
			set => SetProperty(ref rdPassword, value);
		}

		public string NewRdPassword
		{
			get => newRdPassword;
			set => SetProperty(ref newRdPassword, value);
		}

		public string ConfirmRdPassword
		{
			get => confirmRdPassword;
			set => SetProperty(ref confirmRdPassword, value);
		}

		public string ErrorText
		{
			get => errorText;
			set
			{
				if (errorText != value)
				{
					errorText = value;
					// HasError is updated before ErrorText raises its own change notice; a null or
					// empty text clears it.
					HasError = !string.IsNullOrEmpty(ErrorText);
					OnPropertyChanged();
				}
			}
		}

		public bool HasError
		{
			get => hasError;
			private set => SetProperty(ref hasError, value);
		}

		public bool IsWaiting
		{
			get => isWaiting;
			private set => SetProperty(ref isWaiting, value);
		}

		public bool IsProceedEnabled
		{
			get => isProceedEnabled;
			private set => SetProperty(ref isProceedEnabled, value);
		}

		public RdAccountChangePasswordVM(INavigator _navigator,
										 iRDAccount _rd,
										 Action<object> _goBack)
			: base(_navigator, _goBack, _rd.ClientId.EmailLogin)
		{
			rd = _rd;

			// Enabled only while no error is shown; editing any password field clears the error
			// and so re-enables it.
			ProceedCommand = new RelayCommand(p => ProceedAction(), p => !HasError);

			IsWaiting = true;

			UserDomains = new ObservableCollection<eUserServiceDomainVM>();
			UserDomains.Init(rd);
		}

		private bool ValidateOnProceed()
		{
			if (string.IsNullOrEmpty(RdPassword))
				ErrorText = Resources.Err_PasswordEmpty;
			else if (string.IsNullOrEmpty(NewRdPassword))
				ErrorText = Resources.Err_NewPasswordEmpty;
			else if (!NewRdPassword.CheckNewPasswordComplexity())
				ErrorText = Resources.Msg_PasswordComplexity;
			else if (!string.Equals(ConfirmRdPassword, NewRdPassword))
				ErrorText = Resources.Err_PasswordsEqual;

			// Only the first failing check sets a message. The result relies on ErrorText having
			// been cleared by the last field edit, since the command cannot run while an error is
			// shown.
			return ErrorText == null;
		}

		private void ProceedAction()
		{
			if (!ValidateOnProceed())
				return;

			IsWaiting = false;

			if (executor is null)
			{
				CreateExecutorAndStart();
			}
			else
			{
				// An executor waiting for the current password, e.g. after a wrong one, is reused
				// so only the check is repeated; in any other state it is replaced with a fresh
				// executor.
				if (executor.State == eRDChangingPasswordState.WAIT_CURRENT_PASSWORD)
					CheckCurrentPassword();
				else
				{
					DisposeExecutor();
					CreateExecutorAndStart();
				}
			}
		}

		private void CreateExecutorAndStart()
		{
			executor = rd.GetChangingExecutor();
			// Subscribed before Start so state changes raised once the run begins reach the
			// handler.
			executor.StateChange += OnExecutorStateChanged;

			eRDAccountChangePasswordStartResult res = executor.Start();
			if (res == eRDAccountChangePasswordStartResult.SUCCESS)
			{
				navigator.StartProcess<eProcesses>(eProcesses.RD_CHANGING_PASSWORD);
			}
			else
			{
				IsWaiting = true;
				ErrorText = res.GetResource();
			}
		}

		private void OnExecutorStateChanged(object sender, RDChangingPasswordEventArgs e)
		{
			switch (e.CurrState)
			{
				case eRDChangingPasswordState.WAIT_CURRENT_PASSWORD:
					OnExecutorStateWaitCurrentPassword(e);
					break;

				case eRDChangingPasswordState.WAIT_NEW_PASSWORD:
					OnExecutorStateWaitNewPassword();
					break;

				case eRDChangingPasswordState.SUCCESS_SET:
					OnExecutorStateSuccessSet();
					break;

				case eRDChangingPasswordState.FAIL:
					OnExecutorFail();
					break;
			}
		}

		private void OnExecutorStateSuccessSet() => GoBackExecute(this);

		private void OnExecutorStateWaitNewPassword()
		{
			eRDExecutorStartResult res = executor.SetupPassword(NewRdPassword);
			if (res != eRDExecutorStartResult.SUCCESS)
			{
				navigator.EndProcess();
				IsWaiting = true;
				ErrorText = res.GetResource();
			}
		}

		private void OnExecutorStateWaitCurrentPassword(RDChangingPasswordEventArgs e)
		{
			// Coming back to this state straight from checking is treated as a rejected password
			// and shown as an error; any other arrival sends RdPassword to the executor.
			if (e.PrevState == eRDChangingPasswordState.CHECKING_CURRENT_PASSWORD)
				ShowExecutorError();
			else
				CheckCurrentPassword();
		}

		private void CheckCurrentPassword()
		{
			// The process is started before the call and is ended here if the executor refuses the
			// check outright.
			navigator.StartProcess<eProcesses>(eProcesses.RD_CHANGING_PASSWORD);

			eRDExecutorStartResult res = executor.CheckPassword(RdPassword);
			if (res != eRDExecutorStartResult.SUCCESS)
			{
				navigator.EndProcess();
				IsWaiting = true;
				ErrorText = res.GetResource();
			}
		}

		private void OnExecutorFail()
		{
			ShowExecutorError();
			DisposeExecutor();
		}

		private void ShowExecutorError()
		{
			navigator.EndProcess();

			// A specific fail is shown with the formatted NextTryAfter wait; otherwise a generic
			// change-failed message is used.
			if (executor.CurrentFail != eRDAuthorizationExecutorFail.SUCCESS)
			{
				IsWaiting = true;
				ErrorText = executor.CurrentFail.GetResource(eTimeUtils.FormatBruteForce(executor.NextTryAfter));
			}
			else
			{
				IsWaiting = true;
				ErrorText = eProcesses.RD_CHANGE_FAILED.GetResource();
			}
		}

		private void DisposeExecutor()
		{
			if (executor != null)
			{
				// Unsubscribed first so nothing this executor raises while being cancelled or
				// disposed reaches the handler; the null check lets both OnExecutorFail and
				// cleanup call this.
				executor.StateChange -= OnExecutorStateChanged;
				if (executor.CheckBusy())
					executor.Cancel();

				executor.Dispose();
				executor = null;
			}
		}

		protected override void OnPropertyChanged(string _name = null)
		{
			if (_name == nameof(NewRdPassword) ||
				_name == nameof(ConfirmRdPassword) ||
				_name == nameof(RdPassword))
			{
				// Editing any password field clears the last error, which also resets HasError,
				// and recomputes IsProceedEnabled. ErrorText's own notice passes through here
				// without matching.
				ErrorText = null;

				IsProceedEnabled = !string.IsNullOrEmpty(NewRdPassword) &&
								   !string.IsNullOrEmpty(ConfirmRdPassword) &&
								   !string.IsNullOrEmpty(RdPassword);
			}

			base.OnPropertyChanged(_name);
		}

		protected override void CleanUpManagedResources()
		{
			if (UserDomains != null && UserDomains.Any())
			{
				// A copy is iterated so each domain is disposed before the collection is cleared.
				UserDomains.ToList().ForEach(ud => { ud.Dispose(); });
				UserDomains.Clear();
			}

			DisposeExecutor();

			base.CleanUpManagedResources();
		}
	}
}
