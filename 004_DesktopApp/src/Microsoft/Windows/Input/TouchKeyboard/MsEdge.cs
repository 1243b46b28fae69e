/*
 * Declares a callback type that receives a window and a rectangle, with the parameter names
 * describing the area hidden by the touch keyboard.
 */
namespace Microsoft.Windows.Input.TouchKeyboard
{
	using System.Windows;

	public delegate void TouchKeyboardVisibilityHandler(Window occludedWindow, Rect occludedRect);
}
