/*
 * Mail account providers and connection kinds, with NONE as the default value.
 */
namespace DesktopApp.Enums
{
	enum EmailProvider
	{
		NONE,//<--unkown is not valid
		OUTLOOK,
		GMAIL,
		OFFICE,
		EXCHANGE,
		IMAP_SMTP,
		POP3_SMTP
	}
}
