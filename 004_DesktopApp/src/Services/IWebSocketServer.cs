/*
 * Disposable WebSocket server. Incoming messages arrive by event with a session Guid, and replies
 * go to that session through SendMessage.
 */
using System;

namespace DesktopApp.Services
{
	interface IWebSocketServer: IDisposable
	{
		event EventHandler<EventArgs<Guid, IWSMessage>>		OnMessageGot;

		void Start();
		void Stop();

		bool SendMessage(Guid sessionId, IWSResponceMessage message);
	}
}
