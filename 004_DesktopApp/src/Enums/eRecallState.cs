/*
 * Recall progress of a mail; UNKNOWN is the default zero value.
 */
namespace DesktopApp.Enums
{
	public enum eRecallState
	{
		UNKNOWN,
		NONE,
		RECALLING,
		RECALLING_FAIL,
		RECALLED,
	}
}
