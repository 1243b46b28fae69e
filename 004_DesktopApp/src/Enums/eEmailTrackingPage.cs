/*
 * Pages of the email tracking view; NONE is the default.
 */
namespace DesktopApp.Enums
{
	enum eEmailTrackingPage
	{
		NONE,
		USERS,
		USER_DETAILS,
		USER_TIMELINE,
	}
}
