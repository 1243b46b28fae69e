/*
 * Delivery states of a resource. SENT is an alias of NONE, so both are 0 and DOWNLOAD_REQUEST_DENY
 * is 1.
 */
namespace DesktopApp.Enums
{
	public enum eUIResourceDeliveryStatus
	{
		NONE,

		SENT=NONE,
		DOWNLOAD_REQUEST_DENY,
		DELIVERED,
		DOWNLOAD_IN_PROGRESS,
		DOWNLOADED,
		SEEN
	}
}
