/*
 * Callback contract that receives a link as a string.
 */
namespace DesktopApp.Interfaces
{
	interface IInputLinkListener
	{
		void LinkGot(string _link);
	}
}
