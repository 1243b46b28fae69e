/*
 * Stages a compose control reports while preparing uploads and loading content or recipients.
 */
namespace DesktopApp.Enums
{
	enum eUIComposeControlLoadingStage
	{
		PREPARE_UPLOADING,
		LOADING_CONTENT,
		LOADING_RECIPIENTS
	}
}
