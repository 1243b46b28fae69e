/*
 * Read-only result of a process: an email, a service name and a success flag.
 */
using xClientInterfaces;


namespace DesktopApp.Interfaces
{
	interface IProcess
	{
		string							Email { get; }
		string							Service { get; }
		bool							Result { get; }
	}
}
