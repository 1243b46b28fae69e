/*
 * Device kind, with UNDEFINED as the default zero value.
 */
namespace DesktopApp.Enums
{
	public enum eDeviceType
	{
		UNDEFINED,
		PC,
		PHONE,
	}
}
