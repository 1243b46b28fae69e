/*
 * How SMTP authenticates: anonymously, with the IMAP credentials, or by domain.
 */
namespace DesktopApp.Enums
{
	enum SmtpAuthMethod
	{
		ANONYMOUS,
		USE_IMAP_DATA,
		USE_DOMAIN
	}
}
