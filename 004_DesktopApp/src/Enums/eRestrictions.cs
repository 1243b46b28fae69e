/*
 * Bit flags for permitted actions, combinable with |. CAN_EVERYTHING is 4 | 2 | 1 = 7 and
 * CAN_NOTHING is 0.
 */
namespace DesktopApp.Enums
{
	using System;

	[Flags]
	internal enum eRestrictions
	{
		CAN_NOTHING = 0,
		CAN_COPY = 1,
		CAN_FORWARD = 2,
		CAN_REPLY = 4,
		CAN_EVERYTHING = CAN_REPLY | CAN_FORWARD | CAN_COPY,
	}
}
