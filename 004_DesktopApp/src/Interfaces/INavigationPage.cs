/*
 * Contract for pages that expose back navigation as a flag and a command.
 */
using System.Windows.Input;


namespace DesktopApp.Interfaces
{
	interface INavigationPage
	{
		bool		CanGoBack { get; }

		ICommand	GoBackCommand { get; }
	}
}
