namespace Microsoft.Windows.Input.TouchKeyboard
{
	using System.Windows;

	/// <summary>
	/// Takes the window the touch keyboard covers and the covered rectangle.
	/// </summary>
	public delegate void TouchKeyboardVisibilityHandler(Window occludedWindow, Rect occludedRect);
}
namespace DesktopApp.Windows
{
	public enum ContentDialogButton
	{
		None,
		Primary,
		Secondary,
		Close
	}
	public enum ContentDialogResult
	{
		None,
		Primary,
		Secondary,
	}
}
