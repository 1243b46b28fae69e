/*
 * Single-method contract for objects whose contents can be cleared.
 */
namespace DesktopApp.Interfaces
{
	interface IClearable
	{
		void Clear();
	}
}
