/*
 * Ways an attachment viewer can render content: browser, previewer or a presentation framework
 * image, rich text or document.
 */
using System.Windows;
using System.Windows.Controls;

using DesktopApp.Interfaces;


namespace DesktopApp.Windows
{
	public enum eViewerMode
	{
		NONE,
		BROWSER,
		PREVIEWER,
		PRESENTATION_FRAMEWORK_IMAGE,
		PRESENTATION_FRAMEWORK_RICHTEXT,
		PRESENTATION_FRAMEWORK_DOCUMENT
	}
}
