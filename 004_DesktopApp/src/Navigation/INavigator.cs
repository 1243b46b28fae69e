/*
 * Navigation contracts. eProcesses lists long-running operations, each with its display text, and
 * INavigator shows pages, queries and process indicators in one window and raises Answer for query
 * responses.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using DesktopApp.ViewModels;

namespace DesktopApp.Navigation
{
	enum eProcesses
	{
		/// <summary>
		/// Each member keeps its display text in a Description attribute, and that text differs
		/// from the member name.
		/// </summary>
		[System.ComponentModel.Description("Initialization...")]
		INITIALIZATION,
		[System.ComponentModel.Description("Checking Email account")]
		EA_CHECKING,
		[System.ComponentModel.Description("Adding Email account")]
		EA_ADDING,
		[System.ComponentModel.Description("Removing Email account")]
		EA_REMOVING,
		[System.ComponentModel.Description("Updating PrideTia accounts")]
		EA_UPDATING_RDACCOUNTS,
		[System.ComponentModel.Description("Email account connection")]
		EA_CONNECTING,
		[System.ComponentModel.Description("Email Account Setup Settings")]
		EA_SETUP_SETTINGS,
		[System.ComponentModel.Description("Email Account Setup Credetials")]
		EA_SETUP_CREDENTIALS,
		[System.ComponentModel.Description("Email Account Setup Imap")]
		EA_SETUP_IMAP,
		[System.ComponentModel.Description("Email Account Setup Smtp")]
		EA_SETUP_SMTP,
		[System.ComponentModel.Description("Adding Pridetia account")]
		RD_ADDING,
		[System.ComponentModel.Description("Pridetia account authorization")]
		RD_AUTHORIZATION,
		[System.ComponentModel.Description("Changing password for Pridetia account")]
		RD_CHANGING_PASSWORD,
		[System.ComponentModel.Description("Change failed")]
		RD_CHANGE_FAILED,
		[System.ComponentModel.Description("Checking approve code")]
		RD_CHECKING_CODE,
		[System.ComponentModel.Description("Removing Pridetia account")]
		RD_REMOVING,
		[System.ComponentModel.Description("Pridetia account loggin out")]
		RD_LOGGING_OUT,
		[System.ComponentModel.Description("Checking password")]
		RD_CHECKING_PASSWORD,
		[System.ComponentModel.Description("Setting password")]
		RD_SETTING_PASSWORD,
		[System.ComponentModel.Description("Restoring password")]
		RD_RESTORING_PASSWORD,
		/// <summary>
		/// Unlike the other members, this description is a full instruction to the user rather than
		/// a progress label.
		/// </summary>
		[System.ComponentModel.Description("Your password was obsolete. Please set a new one.")]
		RD_OBSOLETE,
		[System.ComponentModel.Description("Downloading embedded images")]
		DOWNLOADING_EMBEDDED,
		/// <summary>
		/// Format items such as {0:0} need an argument when the text is formatted; {0:0} rounds to
		/// a whole number, so 42.7 shows as "Downloading embedded images (43 %)".
		/// </summary>
		[System.ComponentModel.Description("Downloading embedded images ({0:0} %)")]
		DOWNLOADING_EMBEDDED_WITH_RATE,
		[System.ComponentModel.Description("Downloading ({0:0} %)")]
		DOWNLOADING_WITH_RATE,
		[System.ComponentModel.Description("Initializing Office...")]
		INITIALIZING_OFFICE,
		[System.ComponentModel.Description("Preparing Email permission request")]
		PREPARING_EMAIL_PERMISSION_REQUEST,

	}

	interface INavigator : IDisposable
	{
		/// <summary>
		/// Raised for responses to queries shown with ShowQuery.
		/// </summary>
		event EventHandler<AnswerEventArgs>				Answer;

		FrameworkElement	ActivePage { get; }
		/// <summary>
		/// Holds the key passed to the ShowQuery call that is showing.
		/// </summary>
		object				CurrentQueryKey { get; }
		Window				Window { get; }

		
		void ShowQuery							(List<eNavigatorQueryButtonVM> actions, object key);
		/// <summary>
		/// Same as the two-argument overload, plus a description text shown with the buttons.
		/// </summary>
		void ShowQuery							(List<eNavigatorQueryButtonVM> actions, object key, string description);

		void HideQuery							();

		void CancelCurrent						(bool clearViewModel);
		/// <summary>
		/// With the defaults, no view model is supplied and the previous one is cleared, matching
		/// CancelCurrent(true).
		/// </summary>
		void ShowPage							(FrameworkElement page, object viewModel = null, bool clearViewModel=true);
		/// <summary>
		/// The struct, IConvertible constraint admits enum values such as eProcesses; args are
		/// passed as params, so calls without arguments are allowed.
		/// </summary>
		void StartProcess<T>					(T process, params object[] args) where T :struct, IConvertible;
		void EndProcess							();
		void SetQueryError						(string error);

		/// <summary>
		/// Shows a page as an adorner with an optional view model; unlike ShowPage, it has no
		/// clearViewModel option.
		/// </summary>
		void ShowAdornerPage					(FrameworkElement page, object viewModel = null);
	}
}
