/*
 * Loading stages of the compose control; NONE is the default zero value.
 */
namespace DesktopApp.Enums
{
	enum eComposeControlLoadingStage
	{
		NONE,
		PREPARE_UPLOADING,
		ATTACHMENTS,
		CONTENT,
	}
}
