/*
 * Powers of two, so formats combine; BOLD|ITALIC gives 3.
 */
namespace DesktopApp.Enums
{
	public enum eComposeFormatQueryStateExecCommand
	{
		NONE = 0,
		BOLD = 1,
		ITALIC = 2,
		UNDERLINE = 4,
		INSERT_ORDERED_LIST = 8,
		INSERT_UNORDERED_LIST = 16,
	}
}
