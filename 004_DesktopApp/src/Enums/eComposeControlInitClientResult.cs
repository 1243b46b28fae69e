/*
 * Result of initializing the compose control with a client account.
 */
namespace DesktopApp.Enums
{
	enum eComposeControlInitClientResult
	{
		SUCCESS,
		FAIL_ACCOUNT_NOT_FOUND,
		FAIl_BY_INVALID_ACCOUNT_ON_REPLY,
	}
}
