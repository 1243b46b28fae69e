/*
 * Navigator query kinds, each naming a delete or save action.
 */
namespace DesktopApp.Enums
{
	enum eNavigatorQueryType
	{
		NONE,
		RD_DELETE,
		EMAIL_SETTINGS_SAVE,
		EMAIL_DELETE
	}
}
