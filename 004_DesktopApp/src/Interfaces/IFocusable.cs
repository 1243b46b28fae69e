/*
 * Single-method contract for objects that can take input focus.
 */
namespace DesktopApp.Interfaces
{
	interface IFocusable
	{
		void Focus();
	}
}
