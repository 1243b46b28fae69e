/*
 * Kinds of content for the bar popup; NONE is the zero value.
 */
namespace DesktopApp.Controls
{
	public enum BAR_POPUP_TYPE
	{
		NONE,
		FULL,
		FOLDERS,
		ACCOUNTS,
	}
}
