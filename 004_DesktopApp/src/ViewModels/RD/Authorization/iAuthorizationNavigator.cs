/*
 * Error display contract for authorization pages: set an error or clear it.
 */
namespace DesktopApp.ViewModels.RD.Authorization
{
	interface iAuthorizationNavigator
	{
		void		ClearError();
		void		SetError(string _error);
	}
}
