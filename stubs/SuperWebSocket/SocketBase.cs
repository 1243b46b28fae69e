// Stand-in for the SuperSocket server library, which is not served here: only the members DesktopApp calls.
namespace SuperSocket.SocketBase.Config
{
    /// <summary>
    /// The address and port that WebSocketServer.Setup binds to.
    /// </summary>
    public class ServerConfig
    {
        public string Ip { get; set; }

        public int Port { get; set; }
    }
}

namespace SuperSocket.SocketBase
{
    public enum ServerState
    {
        NotStarted,
        Running,
        Stopping,
    }

    public enum CloseReason
    {
        /// <summary>The server was stopping.</summary>
        ServerShutdown,
        /// <summary>The client closed the connection with a close handshake.</summary>
        ClientClosing,
        /// <summary>The connection broke without a close handshake.</summary>
        SocketError,
    }
}
