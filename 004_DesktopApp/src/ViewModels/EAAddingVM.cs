/*
 * Drives adding an email account. The user enters an address and password, and ConnectAction
 * starts the add through the client's email-account collection. Progress then arrives through the
 * AddingStateChange event, which Emails_AddingStateChange handles. When an IMAP or SMTP connection
 * or login fails, this same view model becomes the DataContext of a manual-settings page,
 * pre-filled from the address's domain, and that page's commands pass server settings to the
 * executor captured from those events. Validation reports through IDataErrorInfo only after the
 * first connect attempt, and any error text disables all three commands.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using WpfUIHelpers.Extensions;
using DesktopApp.Converters;
using DesktopApp.Views;
using DesktopApp.Navigation;
using DesktopApp.Enums;
using DesktopApp.Commands;
using DesktopApp.Model;
using DesktopApp.Extensions;
using xClientWithEmailTyp;
using DesktopApp.Properties;

namespace DesktopApp.ViewModels
{
	internal class EAAddingVM : BaseVM, IPasswordDataContext, IDataErrorInfo, IDisposable
	{
		#region Dependency properties

		public static readonly DependencyProperty EmailPasswordProperty = DependencyProperty.Register("EmailPassword", typeof(string), typeof(EAAddingVM));
		/// <summary>
		/// IsWaiting starts true. It is set false whenever this view model starts a navigator
		/// process, and set back to true only in the final failure states.
		/// </summary>
		public static readonly DependencyProperty IsWaitingProperty = DependencyProperty.Register("IsWaiting", typeof(bool), typeof(EAAddingVM), new UIPropertyMetadata(true));

		public static readonly DependencyProperty HasErrorProperty = DependencyProperty.Register("HasError", typeof(bool), typeof(EAAddingVM));
		public static readonly DependencyProperty ErrorTextProperty = DependencyProperty.Register("ErrorText", typeof(string), typeof(EAAddingVM));

		public static readonly DependencyProperty ImapServerProperty = DependencyProperty.Register("ImapServer", typeof(string), typeof(EAAddingVM), new UIPropertyMetadata("imap.mailhost.example"));
		public static readonly DependencyProperty ImapPortProperty = DependencyProperty.Register("ImapPort", typeof(int?), typeof(EAAddingVM), new UIPropertyMetadata(143));

		public static readonly DependencyProperty SmtpServerProperty = DependencyProperty.Register("SMTPServer", typeof(string), typeof(EAAddingVM), new UIPropertyMetadata("smtp.mailhost.example"));
		public static readonly DependencyProperty SmtpPortProperty = DependencyProperty.Register("SMTPPort", typeof(int?), typeof(EAAddingVM), new UIPropertyMetadata(25));

		#endregion

		private iEmailAccounts accounts;
		private iEAAddExecutor addExecutor;

		private bool isValidating = false;

		public ICommand ConnectCommand { get; }
		public ICommand SetImapCommand { get; }
		public ICommand SetSMTPCommand { get; }

		public string EmailPassword
		{
			get { return (string)GetValue(EmailPasswordProperty); }
			set { SetValue(EmailPasswordProperty, value); }
		}

		public bool IsWaiting
		{
			get { return (bool)GetValue(IsWaitingProperty); }
			set { SetValue(IsWaitingProperty, value); }
		}

		public bool HasError
		{
			get { return (bool)GetValue(HasErrorProperty); }
			set { SetValue(HasErrorProperty, value); }
		}

		public string ErrorText
		{
			get { return (string)GetValue(ErrorTextProperty); }
			set 
			{
				SetValue(ErrorTextProperty, value);
				// Keeps HasError in step with the text: null or empty clears it. Every command's
				// CanExecute checks HasError, so any message disables Connect, SetImap and SetSMTP
				// until the text is cleared.
				HasError = !string.IsNullOrEmpty(ErrorText);
			}
		}

		public string ImapServer
		{
			get { return (string)GetValue(ImapServerProperty); }
			set { SetValue(ImapServerProperty, value); }
		}

		public int? ImapPort
		{
			get { return (int?)GetValue(ImapPortProperty); }
			set { SetValue(ImapPortProperty, value); }
		}

		public string SMTPServer
		{
			get { return (string)GetValue(SmtpServerProperty); }
			set { SetValue(SmtpServerProperty, value); }
		}

		public int? SMTPPort
		{
			get { return (int?)GetValue(SmtpPortProperty); }
			set { SetValue(SmtpPortProperty, value); }
		}

        private eIMAP_SMTP_Protection imapProtection;
        public eIMAP_SMTP_Protection ImapProtection
        {
            get => imapProtection;
            set
            {
                if (imapProtection != value)
                {
                    imapProtection = value;
                    OnPropertyChanged("ImapProtection");
                }
            }
        }

        private eIMAP_SMTP_Protection smtpProtection;
        public eIMAP_SMTP_Protection SmtpProtection
        {
            get => smtpProtection;
            set
            {
                if (smtpProtection != value)
                {
                    smtpProtection = value;
                    OnPropertyChanged("SmtpProtection");
                }
            }
        }

        /// <summary>
        /// Set by ConnectAction on the first press of Connect and never reset in this class.
        /// </summary>
        private bool isUserExecutedProceedAnyTime = false;
        public bool IsUserExecutedProceedAnyTime
        {
            get => isUserExecutedProceedAnyTime;
            private set
            {
                if (isUserExecutedProceedAnyTime != value)
                {
                    isUserExecutedProceedAnyTime = value;
                    OnPropertyChanged("IsUserExecutedProceedAnyTime");
                }
            }
        }

		/// <summary>
		/// Whitespace around the address is dropped before it is handed to the account collection,
		/// the executor or the editing view model.
		/// </summary>
		private string TrimmedEmail => Email?.Trim();

		public string Error => Validate();

		/// <summary>
		/// Reports nothing until ConnectAction has set isValidating. After that it returns only the
		/// named property's error, but ErrorText receives that error or, if the property is fine,
		/// the first error of the whole form. For example, a valid Email with an empty password
		/// returns null for Email yet leaves ErrorText at the empty-password message. The actions
		/// below call it directly for this side effect too.
		/// </summary>
		public string this[string propertyName]
		{
			get
			{
				if (!isValidating)
					return null;

				var error = Validate(propertyName);

				if (error == null)
					ErrorText = Error;
				else
					ErrorText = error;

				return error;
			}
		}

		/// <summary>
		/// Checks the fields in a fixed order (address, password, IMAP server, IMAP port, SMTP
		/// server, SMTP port) and returns the first failing message, or null. A member name runs
		/// only that field's block; null runs every block, so Error can report an IMAP or SMTP
		/// problem while the user is still on the address page.
		/// </summary>
		private string Validate(string memberName = null)
		{
			if (memberName == nameof(Email) || memberName == null)
			{
				if (string.IsNullOrEmpty(Email))
					return Resources.Err_EmailEmpty;
			
				if (!Email.IsValidAddress())
					return Resources.Err_EmailIncorrect;
			}

			if (memberName == nameof(EmailPassword) || memberName == null)
			{
				if (string.IsNullOrEmpty(EmailPassword))
					return Resources.Err_PasswordEmpty;
			}

			if (memberName == nameof(ImapServer) || memberName == null)
			{
				if (string.IsNullOrEmpty(ImapServer))
					return Resources.Err_ServerEmpty;

				if (!ImapServer.IsValidDomainAddress())
					return Resources.Err_ServerIncorrect;
			}

			if (memberName == nameof(ImapPort) || memberName == null)
			{
				// A failed port rule supplies the message through its ErrorContent, cast to
				// string.
				var validation = this.ValidateByRule<PortValidationRule>(ImapPort);
				if (!validation.IsValid)
					return (string)validation.ErrorContent;
			}

			if (memberName == nameof(SMTPServer) || memberName == null)
			{
				if (string.IsNullOrEmpty(SMTPServer))
					return Resources.Err_ServerEmpty;

				if (!SMTPServer.IsValidDomainAddress())
					return Resources.Err_ServerIncorrect;
			}

			if (memberName == nameof(SMTPPort) || memberName == null)
			{
				var validation = this.ValidateByRule<PortValidationRule>(SMTPPort);
				if (!validation.IsValid)
					return (string)validation.ErrorContent;
			}

			return null;
		}

		#region Implement IPasswordDataContext

		/// <summary>
		/// Lets a password control find and update the password property by key. Only
		/// "EmailPassword" is recognised: any other key yields null here and is ignored on change.
		/// </summary>
		DependencyProperty IPasswordDataContext.GetPassword(string key)
		{
			if (key == nameof(EmailPassword))
				return EmailPasswordProperty;

			return null;
		}

		void IPasswordDataContext.ChangePassword(string key, string password)
		{
			if (key == nameof(EmailPassword))
				EmailPassword = password;
		}

		#endregion

		#region Public members

		/// <summary>
		/// Subscribes at once so that events from an add begun by ConnectAction reach
		/// Emails_AddingStateChange; Dispose undoes this subscription.
		/// </summary>
		internal EAAddingVM(INavigator navigator, Action goBack) : base(navigator, goBack)
		{
			accounts = ClientModelController.Client.EmailAccounts;
			accounts.AddingStateChange += Emails_AddingStateChange;

			ConnectCommand = new RelayCommand(
				obj => ConnectAction(),
				p => !HasError
			);

			SetImapCommand = new RelayCommand(
				obj => SetImapAction(),
				p => !HasError
			);

			SetSMTPCommand = new RelayCommand(
				obj => SetSMTPAction(),
				p => !HasError
			);
		}

		/// <summary>
		/// Detaching the handler stops the account collection from keeping this view model
		/// reachable and calling into it. A busy executor is cancelled before it is disposed. The
		/// fields are nulled, so a second Dispose does nothing.
		/// </summary>
		public void Dispose()
		{
			if (accounts != null)
			{
				accounts.AddingStateChange -= Emails_AddingStateChange;
				accounts = null;
			}

			if (addExecutor != null)
			{
				if (addExecutor.CheckBusy())
					addExecutor.Cancel();

				((IDisposable)addExecutor).Dispose();
				addExecutor = null;
			}
		}

		#endregion

		#region Implement actions

		private void ConnectAction()
		{
			// An executor parked in EASContinueWithDetailsIDLE is resumed with the current
			// credentials instead of starting a new add.
			if (addExecutor != null && addExecutor.State == eEAAddExecutorState.EASContinueWithDetailsIDLE)
			{
				navigator.StartProcess(eProcesses.EA_CONNECTING);
				IsWaiting = false;
				addExecutor.SetupRequisites(TrimmedEmail, EmailPassword);

				return;
			}

			// From here on, the indexer reports errors, including to bound fields.
			isValidating = true;
			IsUserExecutedProceedAnyTime = true;

			// Only the address and password are checked here; these calls also refresh ErrorText.
			if (this[nameof(Email)] != null || this[nameof(EmailPassword)] != null)
				return;

			// If the start result is not success, its resource text is shown and no process
			// starts.
			var result = accounts.Add(TrimmedEmail, EmailPassword);
			if (result == eEAAddStartResult.EASRSuccess)
			{
				navigator.StartProcess(eProcesses.EA_ADDING);
				IsWaiting = false;
			}
			else
				ErrorText = result.GetResource();
		}

		/// <summary>
		/// Runs from the manual IMAP page. It validates the server and port, builds connection
		/// settings from them and the chosen protection, and passes them to the executor captured
		/// from state events. The port cast relies on the port having passed the rule just above.
		/// On success the adding process is shown again; on failure the start result's text is
		/// displayed.
		/// </summary>
		private void SetImapAction()
		{
			if (this[nameof(ImapServer)] != null || this[nameof(ImapPort)] != null)
				return;

			var settings = ClientModelController.ClientManager.CreateEmailConnectionSettings(
				ImapServer,
				(ushort)ImapPort.Value,
				ImapProtection.ToConnectionEncryption()
			);

			var result = addExecutor.SetupIMAPSettings(settings);
			if (result != eEAExecutorAddSetupStartResult.EACSSuccess)
			{
				ErrorText = result.GetResource();
				return;
			}

			navigator.StartProcess(eProcesses.EA_ADDING);
			IsWaiting = false;
		}

		/// <summary>
		/// Follows the same flow as SetImapAction for the SMTP page, using the SMTP fields and
		/// SetupSMTPSettings.
		/// </summary>
		private void SetSMTPAction()
		{
			if (this[nameof(SMTPServer)] != null || this[nameof(SMTPPort)] != null)
				return;

			var settings = ClientModelController.ClientManager.CreateEmailConnectionSettings(
				SMTPServer,
				(ushort)SMTPPort.Value,
				SmtpProtection.ToConnectionEncryption()
			);

			var result = addExecutor.SetupSMTPSettings(settings);
			if (result != eEAExecutorAddSetupStartResult.EACSSuccess)
			{
				ErrorText = result.GetResource();
				return;
			}

			navigator.StartProcess(eProcesses.EA_ADDING);
			IsWaiting = false;
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Every state change of an add comes through here. The event's executor is adopted when
		/// none is held or when it belongs to a different address, so later settings calls and
		/// Dispose act on it.
		/// </summary>
		private void Emails_AddingStateChange(object sender, EAAddStateChangeEventArgs e)
		{
			if (addExecutor == null || addExecutor.Email != e.Executor.Email)
				addExecutor = e.Executor;

			switch (e.CurrState)
			{
				case eEAAddExecutorState.EASImapConnectionFailed:
				case eEAAddExecutorState.EASImapAuthFailed:

					// Already being on the IMAP page means the user's own settings failed: the
					// process ends and the failure text is shown, while the fields keep what was
					// typed.
					if (navigator.ActivePage is EmailAccountImapPage)
					{
						navigator.EndProcess();
						ErrorText = e.CurrState.GetResource();
						return;
					}
					else
					{
						var mailDomain = ParseDomain(Email);
						if (mailDomain != null)
						{
							ImapServer = "imap." + mailDomain;
							ImapPort = 143;
							ImapProtection = eIMAP_SMTP_Protection.NONE;
						}

						navigator.EndProcess();
						var page = new EmailAccountImapPage() { DataContext = this };
						navigator.ShowPage(page, false);
					}
					break;

				case eEAAddExecutorState.EASSmtpConnectionFailed:
				case eEAAddExecutorState.EASSmtpAuthFailed:
					// Mirrors the IMAP branch. A failure while on the SMTP page reports the error;
					// otherwise the SMTP page opens with smtp. plus the domain, port 25 and no
					// protection.
					if (navigator.ActivePage is EmailAccountSMTPPage)
					{
						navigator.EndProcess();
						ErrorText = e.CurrState.GetResource();
						return;
					}
					else
					{
						var mailDomain = ParseDomain(Email);
						if (mailDomain != null)
						{
							SMTPServer = "smtp." + mailDomain;
							SMTPPort = 25;
							SmtpProtection = eIMAP_SMTP_Protection.NONE;
						}

						navigator.EndProcess();
						var page = new EmailAccountSMTPPage() { DataContext = this };
						navigator.ShowPage(page, false);
					}
					break;

				// In these final failures the process ends and the reason is shown, with IsWaiting
				// back at true.
				case eEAAddExecutorState.EASFailedTryAgainLater:				// The final state
				case eEAAddExecutorState.EASFailedIMAPConnectionNotAvailable:	// The final state
					IsWaiting = true;
					ErrorText = e.CurrState.GetResource();
					navigator.EndProcess();
					break;

				case eEAAddExecutorState.EASFailedSMTPConnectionNotAvailable:	// The final state
					IsWaiting = true;
					ErrorText = e.CurrState.GetResource();
					navigator.EndProcess();
					break;

				// A folder subscription failure ends the add by opening the account settings page.
				// That page gets a separate EAEditingVM for the trimmed address, which takes this
				// view model's back action.
				case eEAAddExecutorState.EASIMAPSubscriptionFolderFaild:		// The final state
					navigator.EndProcess();
					var page = new EmailAccountSettingsPage();
					var tempVM = new EAEditingVM(navigator, TrimmedEmail, GoBackExecute);
					navigator.ShowPage(page, tempVM, true);
					break;

				// Any other state is treated as progress and forwarded to the navigator as the
				// current process.
				default:
					navigator.StartProcess(e.CurrState);
					break;
			}
		}

		static string ParseDomain(string email)
		{
			var separatorIndex = email.IndexOf('@');
			if (separatorIndex < 0)
				return null;

			return email.Substring(separatorIndex + 1);
		}

		#endregion
	}
}
