/*
 * Kind of composed mail: new, reply, reply all or forward.
 */
namespace DesktopApp.Enums
{
	enum eMailType
	{
		NEW,
		REPLY,
		REPLY_ALL,
		FORWARD
	}
}
