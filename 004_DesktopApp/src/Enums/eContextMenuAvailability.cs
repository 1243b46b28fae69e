/*
 * Powers of two for context menu actions; COPY|PASTE gives 3.
 */
namespace DesktopApp.Enums
{
	enum eContextMenuAvailability
	{
		COPY	= 0x00000001,
		PASTE	= 0x00000002,
		CUT		= 0x00000004,
		SELECTALL = 0x00000008,
		UNDO = 0x00000010,
		REDO = 0x00000020,
	}
}
