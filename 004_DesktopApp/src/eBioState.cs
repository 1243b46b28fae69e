/*
 * States of the bio check flow, from waiting through brute-force lock to closed.
 */
namespace DesktopApp
{
	enum eBioState
	{
		NONE,
		UNAVAILABLE,
		WAIT_VERIFY_RESULT,
		WAIT_ROUTINE,
		LOCKED_BY_BRUTE_FORCE,
		CLOSED,
	}
}
