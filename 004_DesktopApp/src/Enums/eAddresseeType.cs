/*
 * Recipient field of a mail: To, Cc or Bcc.
 */
namespace DesktopApp.Enums
{
	public enum eAddresseeType
	{
		TO,
		CC,
		BCC
	}
}
