/*
 * Lets the process act as a short-lived loopback WebSocket endpoint when started with the check
 * argument. TryHandle listens on the local port and accepts one connection on a background task.
 * It answers the upgrade handshake and exits with code 0 once any further byte arrives. A WinForms
 * timer, or an unhandled dispatcher exception, ends the process with -1 instead. The listener,
 * client, timer and cancellation source are static, so the worker task and the UI-thread handlers
 * share them.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DesktopApp
{
    class eWebBrowserIPCHandler
    {
        const Int32 BROWSER_IPC_PORT = 9991;
        const Int32 BROWSER_RESPONCE_TIMEOUT_MS = 5000;
        const String BROWSER_CHECK_MESSAGEE = "swc://___test_from_browser";

        static readonly CancellationTokenSource ctSource = new CancellationTokenSource();

        static volatile TcpListener server;

        static volatile TcpClient client;

        static volatile System.Windows.Forms.Timer timeOutTimer;

        /// <summary>
        /// Try to handle special "\swc\" command which indicate process run as browser child process.
        /// If process run as child browser process it starte TCP server and wait for answer from WEB server,
        /// then check answer and fast exit from procees.
        /// It used to avoid blackboxes between e-mail client installation.
        /// </summary>
        /// <param name="_args">Input application arguments</param>
        /// <returns>False if command not valid</returns>
        internal Boolean TryHandle(String[] _args)
        {
            // Returns false for empty args without indexing; only the prefix must match, so text
            // after it is accepted.
            Boolean result = _args.Length > 0 && _args[0].StartsWith(BROWSER_CHECK_MESSAGEE);
            if (result)
            {
                System.Windows.Application.Current.DispatcherUnhandledException += App_DispatcherUnhandledException;

                server = new TcpListener(IPAddress.Parse("127.0.0.1"), BROWSER_IPC_PORT);
                
                try
                {
                    server.Start();
                }
                catch (SocketException)
                {
                    // Exits with -1 when the port cannot be bound, for example because another
                    // listener already holds it.
                    StopAllAndShutdown(-1);
                }

                // The first tick, 5000 ms after start, cancels the token and exits. This bounds
                // the whole exchange, including a request that is not GET, after which the task
                // just ends.
                timeOutTimer = new System.Windows.Forms.Timer();
                timeOutTimer.Tick += Timer_Tick;
                timeOutTimer.Interval = BROWSER_RESPONCE_TIMEOUT_MS;
                timeOutTimer.Start();

                var task = Task.Factory.StartNew(() =>
                {
                    // Blocks until a connection arrives; with no client, only the timer's exit
                    // ends this wait.
                    client = server.AcceptTcpClient();
                    NetworkStream stream = client.GetStream();

                    // Spins until 3 bytes are buffered, enough for the "GET" test, and gives up
                    // once the timer cancels.
                    while (client.Available < 3)
                    {
                        if (ctSource.IsCancellationRequested)
                            return;
                    }

                    // Reads only what is buffered at this moment, so a request split across
                    // packets is seen in part.
                    Byte[] bytes = new Byte[client.Available];
                    stream.Read(bytes, 0, bytes.Length);

                    var s = Encoding.UTF8.GetString(bytes);

                    if (new System.Text.RegularExpressions.Regex("^GET").IsMatch(s))
                    {
                        // The accept value is the Base64 SHA-1 of the client key plus the fixed
                        // WebSocket GUID; a missing key header hashes the GUID alone.
                        Byte[] responceBytes = Encoding.UTF8.GetBytes("HTTP/1.1 101 Switching Protocols\r\n" +
                                "Connection: Upgrade\r\n" +
                                "Upgrade: websocket\r\n" +
                                "Sec-WebSocket-Accept: " + Convert.ToBase64String(
                                    System.Security.Cryptography.SHA1.Create().ComputeHash(
                                        Encoding.UTF8.GetBytes(
                                            new System.Text.RegularExpressions.Regex("Sec-WebSocket-Key: (.*)").Match(s).Groups[1].Value.Trim() + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11"
                                        )
                                    )
                                ) + "\r\n\r\n"
                            );

                        stream.Write(responceBytes, 0, responceBytes.Length);
                        stream.Flush();

                        // Any byte after the upgrade counts as the browser's answer; its content
                        // is never read.
                        while (client.Available < 1)
                        {
                            if (ctSource.IsCancellationRequested)
                                return;
                        }

                        StopAllAndShutdown(0);
                    }
                }, ctSource.Token);
            }

            return result;
        }

        private static void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            System.Windows.Application.Current.DispatcherUnhandledException -= App_DispatcherUnhandledException;
            StopAllAndShutdown(-1);
        }
        private static void Timer_Tick(Object sender, EventArgs e)
        {
            ctSource.Cancel();
            StopAllAndShutdown(-1);
        }
        /// <summary>
        /// The null-conditional calls cover the bind-failure path, which runs before the timer
        /// exists.
        /// </summary>
        private static void StopAllAndShutdown(Int32 _exitCode)
        {
            timeOutTimer?.Stop();
            server?.Stop();
            Environment.Exit(_exitCode);
        }
    }
}
