/*
 * Keeps one process per user and session. The first process holds a named mutex and listens on a
 * named pipe of the same name. A later process sends its link, the first argument, down the pipe
 * and ends; it sets nothing else up. The first process hands each link it gets to the app through
 * IInputLinkListener.LinkGot on the app's dispatcher, so after start-up has run; a later start
 * without a link brings the main window to the top. Dispose stops listening and frees the name.
 */
using DesktopApp.App_;
using DesktopApp.Interfaces;
using DesktopApp.Services.Singleton;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace DesktopApp
{
    internal sealed class eAppSingleton : IDisposable
    {
        private const int SEND_TIMEOUT_MS = 3000;

        private readonly App app;
        private readonly string instanceName;
        private readonly Mutex mutex;
        private readonly CancellationTokenSource listenCancellation = new CancellationTokenSource();

        public bool IsFirstProcess { get; }

        public eAppSingleton(App _app, StartupEventArgs _e)
        {
            app = _app;
            instanceName = GetInstanceName();

            // Only tells whether the name existed; the mutex is never waited on.
            mutex = new Mutex(false, @"Local\" + instanceName, out bool createdNew);
            IsFirstProcess = createdNew;

            if (IsFirstProcess)
            {
                Task.Run(() => ListenAsync(listenCancellation.Token));
            }
            else
            {
                // Only a link is handed on, never an option (options come after the link); an empty
                // text brings the running window to the front.
                string link = _e.Args.FirstOrDefault();
                SendLink(Uri.TryCreate(link, UriKind.Absolute, out _) ? link : string.Empty);

                // Nothing was set up here, so the process ends without the app's teardown.
                app.Dispatcher.InvokeAsync(() => Environment.Exit((int)eProcessExitCode.SUCCESS));
            }
        }

        private static string GetInstanceName()
        {
            string user = WindowsIdentity.GetCurrent().User?.Value ?? Environment.UserName;
            return $"{Assembly.GetExecutingAssembly().GetName().Name}-{user}-{Process.GetCurrentProcess().SessionId}";
        }

        private void SendLink(string _link)
        {
            try
            {
                using (var pipe = new NamedPipeClientStream(".", instanceName, PipeDirection.Out))
                {
                    pipe.Connect(SEND_TIMEOUT_MS);

                    byte[] bytes = Encoding.UTF8.GetBytes(_link);
                    pipe.Write(bytes, 0, bytes.Length);
                    pipe.Flush();
                }
            }
            // The first process is ending or does not answer: the link is lost.
            catch (TimeoutException) { }
            catch (IOException) { }
        }

        private async Task ListenAsync(CancellationToken _token)
        {
            while (!_token.IsCancellationRequested)
            {
                using (var pipe = new NamedPipeServerStream(instanceName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                {
                    string link;
                    try
                    {
                        await pipe.WaitForConnectionAsync(_token).ConfigureAwait(false);

                        using (var reader = new StreamReader(pipe, Encoding.UTF8))
                        {
                            link = await reader.ReadToEndAsync().ConfigureAwait(false);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }
                    catch (IOException)
                    {
                        // The sender went away: wait for the next one.
                        continue;
                    }

                    OnLinkGot(link);
                }
            }
        }

        private void OnLinkGot(string _link)
        {
            app.Dispatcher.InvokeAsync(() =>
            {
                if (string.IsNullOrEmpty(_link))
                {
                    var windows = App.TryGetService<IWindowService>();
                    // In hidden mode (tray) the window is restored as the tray's Restore does.
                    if (windows?.MainVM?.IsHiddenMode == true && (windows as Windows.eWindowManager)?.MainWindow is Windows.MainStartWindow main)
                        main.Restore();
                    else
                        windows?.BringMainWindowToTop();
                    return;
                }

                ((IInputLinkListener)app).LinkGot(_link);
            });
        }

        public void Dispose()
        {
            listenCancellation.Cancel();
            mutex.Dispose();
        }
    }
}
