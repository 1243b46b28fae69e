/*
 * Shows the application's modal dialogs: a plain system message box, a general content dialog, and
 * dedicated dialogs for an email permission request and a crash report. Every dialog runs inside a
 * using block that sets IsShowing for the length of the modal call. Content dialogs get Primary as
 * the default button. Their owner is the window that the window service picks for message boxes.
 */
using System.Windows;
using DesktopApp.Properties;
using DesktopApp.Windows.Dialogs;
using WpfUIHelpers.Fluent;
using MessageBox=System.Windows.MessageBox;

namespace DesktopApp.UI.Windows
{
    internal class eMesageBoxService : IMessageBoxServiceEx, IMessageBoxService
	{
		private readonly Services.Singleton.IWindowService service;

		public eMesageBoxService(Services.Singleton.IWindowService _service)
		{
			service = _service;
		}

		/// <summary>
		/// True only while a Show call is blocked on an open dialog.
		/// </summary>
		public bool IsShowing { get; private set; }

		#region Impl

		private Window GetOwnerWindow()
		{
			return service?.GetOwnerWindowForMessageBox();
		}

		/// <summary>
		/// Sets IsShowing on construction and clears it on Dispose; through using, the flag is
		/// reset even if showing throws.
		/// </summary>
		private class eIsShowingDisposableBlock : System.IDisposable
		{
			private readonly eMesageBoxService service;

			public eIsShowingDisposableBlock(eMesageBoxService _service)
			{
				service = _service;
				_service.IsShowing = true;
			}

			public void Dispose()
			{
				service.IsShowing = false;
			}
		}

		#endregion

		#region IMessageBoxServiceEx
		public ContentDialogResult Show(string _title, string _summary, string _primaryButtonText, string _closeButtonText)
		{
            ContentDialog dialog = new ContentDialog
            {
                Title = _title,
                Content = _summary,
				PrimaryButtonText = _primaryButtonText,
				CloseButtonText = _closeButtonText,
            };

            return Show(dialog);
        }

		public MessageBoxResult ShowSimple(string _messageBoxText, string _caption, MessageBoxButton _buttons, MessageBoxImage _image)
		{
			using (new eIsShowingDisposableBlock(this))
			{
				return MessageBox.Show(_messageBoxText, _caption, _buttons, _image);
			}
		}

        public bool ShowEmailAddPermissionRequired(string _title, string _primaryButtonText, string _closeButtonText)
        {
            EmailPermissionRequestDialog dialog = new EmailPermissionRequestDialog
            {
                Title = _title,
                PrimaryButtonText = _primaryButtonText,
                CloseButtonText = _closeButtonText,
            };

            // Only the primary button counts as consent; any other way of closing returns false.
            return Show(dialog) == ContentDialogResult.Primary;
        }

		public bool ShowSendCrashReportWindow(string _title, string _summary, string _primaryButtonText, string _closeButtonText, out bool _sendAutomaticallly)
		{
			DesktopApp.Windows.SendCrashReporterDialog dialog = new DesktopApp.Windows.SendCrashReporterDialog
			{
				Title = _title,
				PrimaryButtonText = _primaryButtonText,
				CloseButtonText = _closeButtonText,
			};

			var result = Show(dialog) == ContentDialogResult.Primary;
			// SendAutomatically is read after the dialog closes and is passed out whichever button
			// was pressed.
			_sendAutomaticallly = dialog.SendAutomatically;

			return result;
		}

		#endregion

		private ContentDialogResult Show(ContentDialog _dialog)
		{
			using (new eIsShowingDisposableBlock(this))
			{
				_dialog.DefaultButton = ContentDialogButton.Primary;

				// Without a window service the owner passed here is null.
				return _dialog.Show(GetOwnerWindow());
			}
		}
    }
}
