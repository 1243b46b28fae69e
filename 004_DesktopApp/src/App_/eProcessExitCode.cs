/*
 * Process exit codes: zero on success, negative values for failures.
 */
namespace DesktopApp.App_
{
	enum eProcessExitCode
	{
		FAIL_UNHANDLED_EXCEPTION = -2,
		FAIL_LOAD_REFERENCE = -1,
		SUCCESS = 0,
	}
}
