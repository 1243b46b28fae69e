/*
 * Outcome of reading the editor's HTML; each failure names the limit or image problem.
 */
namespace DesktopApp.CEF.Compose
{
	public enum eEditorGetHTMLResult
	{
		SUCCESS,
		FAIL_IMAGE_EXCESS_SIZE,
		FAIL_IMAGE_NOT_LOADED,
		FAIL_TOTAL_DATA_EXCESS_SIZE,
	}
}
