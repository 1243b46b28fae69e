// Stand-in for the SuperWebSocket server, which is not served here: only the members DesktopApp calls.
// It hands the WebSocket work on to the WebSocketSharp-netstandard package.
using System;
using System.Net;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Config;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace SuperWebSocket
{
    /// <summary>
    /// Listens on the address and port given to Setup and accepts WebSocket connections on the
    /// path "/". Its events are raised on the connections' own threads.
    /// </summary>
    public class WebSocketServer : IDisposable
    {
        private WebSocketSharp.Server.WebSocketServer server;

        public ServerState State { get; private set; } = ServerState.NotStarted;

        public event Action<WebSocketSession> NewSessionConnected;
        public event Action<WebSocketSession, CloseReason> SessionClosed;
        public event Action<WebSocketSession, string> NewMessageReceived;

        public void Setup(ServerConfig config)
        {
            server = new WebSocketSharp.Server.WebSocketServer(IPAddress.Parse(config.Ip), config.Port);
            server.AddWebSocketService<SessionBehavior>("/", behavior => behavior.Owner = this);
        }

        /// <summary>
        /// False when the listener can't start (the port is taken); the server is then not started.
        /// </summary>
        public bool Start()
        {
            try
            {
                server.Start();
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            State = ServerState.Running;
            return true;
        }

        /// <summary>
        /// Closes every open session, each with CloseReason.ServerShutdown, and stops listening.
        /// </summary>
        public void Stop()
        {
            State = ServerState.Stopping;
            server.Stop();
            State = ServerState.NotStarted;
        }

        public void Dispose()
        {
            if (State == ServerState.Running)
                Stop();
        }

        /// <summary>
        /// One per connection: raises the owner's events for it.
        /// </summary>
        internal class SessionBehavior : WebSocketBehavior
        {
            private WebSocketSession session;

            internal WebSocketServer Owner { get; set; }

            internal void SendText(string message)
            {
                Send(message);
            }

            protected override void OnOpen()
            {
                session = new WebSocketSession(this);
                Owner.NewSessionConnected?.Invoke(session);
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                if (e.IsText)
                    Owner.NewMessageReceived?.Invoke(session, e.Data);
            }

            protected override void OnClose(CloseEventArgs e)
            {
                var reason = Owner.State == ServerState.Stopping ? CloseReason.ServerShutdown
                    : e.WasClean ? CloseReason.ClientClosing
                    : CloseReason.SocketError;
                Owner.SessionClosed?.Invoke(session, reason);
            }
        }
    }

    /// <summary>
    /// One client connection. SessionID is a new Guid in string form.
    /// </summary>
    public class WebSocketSession
    {
        private readonly WebSocketServer.SessionBehavior behavior;

        internal WebSocketSession(WebSocketServer.SessionBehavior behavior)
        {
            this.behavior = behavior;
        }

        public string SessionID { get; } = Guid.NewGuid().ToString();

        public void Send(string message)
        {
            behavior.SendText(message);
        }
    }
}
