/*
 * Reasons a scheduled recall time is rejected: it cannot be parsed, or the time is invalid.
 */
namespace DesktopApp.Enums
{
	enum eSetScheduledRecallTimeFail
	{
		NONE,
		FAIL_PARSE,
		INVALID_TIME
	}
}
