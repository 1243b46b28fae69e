/*
 * Reasons setting a phone number can fail, mostly service errors; NONE means no failure.
 */
namespace DesktopApp.Enums
{
	enum eSetPhoneNumberFailReason
	{
		NONE,
		FAIL_BY_SERVICE_PHONE_NUMBER_FIXED_LINE,
		FAIL_BY_SERVICE_TEMPORARY_INVALID,
		FAIL_BY_SERVICE_COUNTRY_NOT_SUPPORTED,
		FAIL_BY_SERVICE_PHONE_NUMBER_INVALID,
		AN_ERROR_HAS_OCCURED
	}
}
