/*
 * Why bio is unavailable, e.g. a remote session or no sensors.
 */
namespace DesktopApp
{
	enum eBioUnavailableReason
	{
		NONE,
		UNKNOWN,
		UNSUPPORTED_TYPE,
		REMOTE_SESSION,
		WBF_DISABLED,
		NO_ENROLLMENTS,
		NO_SENSORS,
	}
}
