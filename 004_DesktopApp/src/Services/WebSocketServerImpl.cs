/*
 * Runs a SuperWebSocket server on the loopback address at port 9992 and relays text messages
 * between connected browser-side sessions and the app. Sessions are kept in a dictionary keyed by
 * the Guid parsed from each session ID, so a session whose ID is not a Guid is never stored and
 * cannot be sent to. Each received message is deserialized into a WSMessage and raised through
 * OnMessageGot with its session ID, and replies go out through SendMessage as serialized JSON.
 * Start attaches the handlers before starting the server, and Stop detaches them after stopping
 * it.
 */
using System;
using System.Collections.Generic;

using DesktopApp.Utils;
using NLog;
using SuperSocket.SocketBase.Config;
using SuperWebSocket;

using Newtonsoft.Json;

namespace DesktopApp.Services
{
	class WebSocketServerImpl : IWebSocketServer
	{
		const bool USE_SSL = false;
		const string SSL_PASSWORD = "<ssl-password>";
		const string SSL_FILE_NAME = @"ssl_self_signed_cert.pfx";
		const string LOCAL_ADDRESS = "127.0.0.1";
		const string IP_ADDRESS = "127.0.0.1";
		const int PORT = 9992;
		public event EventHandler<EventArgs<Guid, IWSMessage>> OnMessageGot;

		bool IWebSocketServer.SendMessage(Guid sessionId, IWSResponceMessage message)
		{
			// Returns false without sending when the session is unknown, for example after it has
			// closed.
			if (sessions.TryGetValue(sessionId, out var session))
			{
				Logger.Debug($"Send([{sessionId}] : '{message}')");
				session.Send(JsonConvert.SerializeObject(message));
				return true;
			}
			Logger.Debug($"Send([{sessionId}], message<{message.Type}>) > session not exist");
			return false;
		}
		void IWebSocketServer.Start()
		{
			//https://stackoverflow.com/questions/17197093/how-to-set-up-an-https-client-with-c-sharp-websockets-superwebsockets
			var config = new ServerConfig
			{
				Port = PORT,
				Ip = IP_ADDRESS,
			};
			// Setup must run before Start so the server binds to the configured address and port.
			server.Setup(config);

			server.NewSessionConnected += Server_NewSessionConnected;
			server.SessionClosed += Server_SessionClosed;
			server.NewMessageReceived += Server_NewMessageReceived;

			server.Start();
			Logger.Debug($"Start({(USE_SSL ? "wss" : "")}//{config.Ip}:{config.Port})");
		}
		void IWebSocketServer.Stop()
		{
			// Does nothing when the server never started or is already stopping.
			if (server.State == SuperSocket.SocketBase.ServerState.NotStarted
				|| server.State == SuperSocket.SocketBase.ServerState.Stopping)
				return;

			server.Stop();

			server.NewMessageReceived -= Server_NewMessageReceived;
			server.SessionClosed -= Server_SessionClosed;
			server.NewSessionConnected -= Server_NewSessionConnected;
			Logger.Debug("Stop");
		}

		public WebSocketServerImpl()
		{
			Logger.Debug(".ctor");
			sessions = new Dictionary<Guid, WebSocketSession>();
			server = new WebSocketServer();
		}
		~WebSocketServerImpl()
		{
			Dispose(false);
		}

		protected void Dispose(bool disposing)
		{
			// Repeated calls do nothing.
			if (isDisposed)
				return;
			isDisposed = true;

			// The server is stopped and disposed only on an explicit Dispose, never from the
			// finalizer.
			if(disposing)
			{
				((IWebSocketServer)this).Stop();
				server.Dispose();
			}
			Logger.Debug($".dtor({disposing})");
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		void Server_NewSessionConnected(WebSocketSession session)
		{
			Logger.Debug("SessionConnected(" + session.SessionID + ")");
			if (Guid.TryParse(session.SessionID, out var id))
			{
				// A duplicate ID keeps the first session.
				if (!sessions.ContainsKey(id))
					sessions.Add(id, session);
			}
		}
		void Server_SessionClosed(WebSocketSession session, SuperSocket.SocketBase.CloseReason reason)
		{
			Logger.Debug($"SessionClosed({session.SessionID}) : {reason}");
			if (Guid.TryParse(session.SessionID, out var id))
			{
				if (sessions.ContainsKey(id))
					sessions.Remove(id);
			}
		}
		void Server_NewMessageReceived(WebSocketSession session, string message)
		{
			Logger.Debug("Received([" + session.SessionID + "] : '" + message + "')");
			IWSMessage result = null;
			try
			{
				// A malformed message, a session ID that is not a Guid, or an exception thrown by
				// a handler is logged and the message is dropped.
				result = JsonConvert.DeserializeObject<WSMessage>(message);
				var args = new EventArgs<Guid, IWSMessage>(Guid.Parse(session.SessionID), result);
				OnMessageGot?.Invoke(this, args);
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		/// <summary>
		/// Created lazily on first use.
		/// </summary>
		NLog.Logger Logger => logger
			?? (logger = LogManager.GetLogger("WebSocket"));

		volatile WebSocketServer server;
		readonly Dictionary<Guid, WebSocketSession> sessions;
		Logger logger;
		bool isDisposed;
	}
}
