/*
 * Contract for windows that can set their display affinity through the interop enum.
 */
using xWinInterop;


namespace DesktopApp.Interfaces
{
	interface IDisplayAffinity
	{
		bool					SetWindowDisplayAffinity			(User32.DisplayAffinity _affinity);
	}
}
