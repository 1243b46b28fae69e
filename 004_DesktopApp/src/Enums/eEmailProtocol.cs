/*
 * Mail protocol, with NONE as the default zero value.
 */
namespace DesktopApp.Enums
{
	public enum eEmailProtocol
	{
		NONE,
		IMAP,
		SMTP,
	}
}
