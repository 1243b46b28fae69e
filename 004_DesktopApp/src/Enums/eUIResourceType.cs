/*
 * Kinds of resource an email carries, with UNDEFINED as the default zero value.
 */
namespace DesktopApp.Enums
{
	public enum eUIResourceType
	{
		UNDEFINED,
		EMAIL_BODY,
		ATTACH,
		EMBEDDED
	}
}
