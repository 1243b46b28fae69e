/*
 * Whether a phone number is being set: idle or processing.
 */
namespace DesktopApp.Enums
{
	enum eSettingPhoneNumberState
	{
		NONE,
		PROCESSING
	}
}
