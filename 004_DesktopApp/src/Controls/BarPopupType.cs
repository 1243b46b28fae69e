/*
 * Kinds of content for the bar popup; NONE is the zero value.
 */
namespace DesktopApp.Controls
{
	public enum BarPopupType
	{
		NONE,
		FULL,
		FOLDERS,
		ACCOUNTS,
	}
}
