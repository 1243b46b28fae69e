/*
 * Categories that tag UI log entries by their source, such as application, window or view model.
 */
namespace DesktopApp.Enums
{
	enum eUILogType
	{
		APP,
		MAIN_WINDOW,
		MODEL,
		EMAIL_COMPOSE_CONTROL,
		OPEN_VM,
		MAIN_VM
	}
}
