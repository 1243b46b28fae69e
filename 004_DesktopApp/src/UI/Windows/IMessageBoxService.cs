/*
 * Message box contracts. Show returns a fluent ContentDialogResult, and ShowSimple takes the
 * standard WPF buttons and image. The extended interface adds two bool-returning dialogs; the
 * crash report dialog also returns an automatic-send choice.
 */
using System.Windows;

using WpfUIHelpers.Fluent;

namespace DesktopApp.UI.Windows
{
	interface IMessageBoxService
	{
		bool					IsShowing { get; }

		ContentDialogResult		Show(string _title, string _summary, string _primaryButtonText, string _closeButtonText);
		MessageBoxResult		ShowSimple(string _messageBoxText, string _caption, MessageBoxButton _buttons, MessageBoxImage _image);
	}
	interface IMessageBoxServiceEx : IMessageBoxService
	{
		bool					ShowEmailAddPermissionRequired(string _title, string _primaryButtonText, string _closeButtonText);
		bool					ShowSendCrashReportWindow(string _title, string _summary, string _primaryButtonText, string _closeButtonText, out bool _sendAutomaticallly);
	}
}
