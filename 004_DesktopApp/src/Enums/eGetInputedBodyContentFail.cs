/*
 * Reasons reading the body content can fail; NONE means no failure.
 */
namespace DesktopApp.Enums
{
	enum eGetInputedBodyContentFail
	{
		NONE,
		HUGE_IMAGE,
		IMAGE_DOWNLOADING,
		TIMEOUT,
		TOTAL_SIZE_EXCESSED
	}
}
