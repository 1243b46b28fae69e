/*
 * Load progress of delivery information, including a failed-download state.
 */
namespace DesktopApp.Enums
{
	public enum eDeliveryInfoLoadState
	{
		NOT_DOWNLOADED,
		DOWNLOADING,
		DOWNLOADED,
		DOWNLOADING_FAIL,
	}
}
