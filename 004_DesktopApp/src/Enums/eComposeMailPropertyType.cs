/*
 * Mail properties edited while composing: subject, sender and recipient fields.
 */
namespace DesktopApp.Enums
{
	public enum eComposeMailPropertyType
	{
		SUBJECT,
		FROM,
		TO,
		BCC,
		CC
	}
}
