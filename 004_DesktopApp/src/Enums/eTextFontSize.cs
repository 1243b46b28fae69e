/*
 * Each value is the size number itself, e.g. NORMAL is 14.
 */
namespace DesktopApp.Enums
{
	public enum eTextFontSize
	{
		UNKNOWN = 0,
		SMALL = 10,
		NORMAL = 14,
		BIG = 20,
		HUGE = 24,
	}
}
