/*
 * Owns the native client stack through a process-wide instance, in two lazy steps. First, the
 * ClientManager getter loads an assembly by name and builds the manager through reflection.
 * Second, the Client getter asks that manager for a client and, once it is created, starts a
 * dispatcher timer that calls Update every 50 ms. Destroy reverses this by blocking until the
 * client reports CLOSED, then stopping the timer and disposing the manager. Because creation is
 * retried on each access while its result is null, the manager and client can both appear at later
 * calls after an earlier failure.
 */
using DesktopApp.Constants;
using DesktopApp.Controls;
using DesktopApp.Enums;
using DesktopApp.Utils;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using xClientInterfaces;
using xWinInterop;

namespace DesktopApp.Model
{
    internal class eClientManager
    {
        /// <summary>
        /// Created on the first Instance() call and returned by every later one.
        /// </summary>
        private static eClientManager instance;

        private const int CLIENT_UPDATE_INTERVAL_MS = 50;

        private iClientManager clientManager;

        private iLogger logger;

        private DispatcherTimer clientUpdateTimer;

        public static eClientManager Instance()
        {
            return instance ?? (instance = new eClientManager());
        }

        internal LogManager LogManager { get; } = new LogManager();

        public eClientManager()
        {
            WorkPath = FilesHelper.GetAppDataDir();
            LogPath  = FilesHelper.GetAppLogsDir();
        }        

        /// <summary>
        /// Stores both the create result and the library init result, so callers can read why
        /// creation failed. It is reached only from Client, after that getter has seen a non-null
        /// ClientManager.
        /// </summary>
        private eClientCreateResult ClientCreate()
        {
            ClientCreateResult = ClientManager.CreateClient(WorkPath, LogPath, out eLibraryInitResult libraryInitResult);
            LibraryInitResult  = libraryInitResult;
            Logger.Info($"Create iClient(apiResult:{LibraryInitResult}) <= {ClientCreateResult}");

            return ClientCreateResult;
        }

        /// <summary>
        /// Returns false and does nothing if the manager was never created. Otherwise it returns
        /// DestroyClient's result, or false when there is no client or the client is already
        /// CLOSED.
        /// </summary>
        public bool Destroy()
        {
            bool result = false;
            if (null == clientManager)
            {
                return result;
            }
            Logger.Info("Destroy Client =>");
            iClient client = ClientManager.Client;
            if (null != client && eClientState.CLOSED != client.State)
            {
                using (AutoResetEvent clientClosedEvent = new AutoResetEvent(false))
                {
                    EventHandler<ClientStateChangeEventArgs> onStateChange = (sender, e) =>
                    {
                        if (eClientState.CLOSED == e.CurrState)
                        {
                            clientClosedEvent.Set();
                        }
                    };
                    // The handler is attached before DestroyClient runs, so a CLOSED transition
                    // raised during that call is not missed.
                    client.StateChange += onStateChange;
                    result = ClientManager.DestroyClient();
                    // The wait has no timeout: it ends only when CLOSED is raised. Update is
                    // called between 50 ms waits because the loop blocks this thread, and if this
                    // is the dispatcher thread the update timer cannot tick.
                    while (!clientClosedEvent.WaitOne(CLIENT_UPDATE_INTERVAL_MS))
                    {
                        client.Update();
                    }
                    client.StateChange -= onStateChange;
                }
            }
            ClientUpdateTimerRemove();
            Logger.Info($"Destroy Client <= {result}");
            clientManager.Dispose();
            // Clearing the field means a later ClientManager access loads and builds a new
            // manager.
            clientManager = null;
            return result;
        }

        /// <summary>
        /// True when any character is outside ASCII (above 0x7F). For example, a path containing
        /// "é" returns true.
        /// </summary>
        private static bool NeedShortPath(string _pathName)
        {
            return _pathName.Any(i => (i > 0x7f));
        }

        public static string GetShortName(string _pathName)
        {
            // The short 8.3 path is written into a 260-character buffer, and the builder's
            // contents are returned.
            StringBuilder shortName = new StringBuilder(260);
            int result = Kernel32.GetShortPathName(_pathName, shortName, shortName.Capacity);
            return shortName.ToString();
        }
        
        private void CreateClientManager()
        {
            Version guiVersion = App.CurrentEx.Version;
            if (NeedShortPath(WorkPath))
            {
                // GetShortPathName resolves only paths that exist, so the directory is created
                // before asking for its short form.
                System.IO.Directory.CreateDirectory(WorkPath);
                WorkPath = GetShortName(WorkPath);
            }
            Logger.Info("Create iClientManager from [client_with_email_wrap] as [xClientWithEmailAPI.eClientManager]");
            try
            {
                // Any failure here, such as a missing assembly or type, is logged and leaves
                // clientManager null. A type that does not implement iClientManager also yields
                // null because of `as`.
                Assembly assembly = Assembly.Load("client_with_email_wrap");
                Type type = assembly.GetType("xClientWithEmailAPI.eClientManager");
                Logger.Debug($"Loaded: client_with_email_wrap");
                clientManager = Activator.CreateInstance(type, guiVersion, LogManager) as iClientManager;
                Logger.Debug($"Created: iClientManager");
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void ClientUpdateTimerRemove()
        {
            if (null != clientUpdateTimer)
            {
                clientUpdateTimer.Stop();
                clientUpdateTimer.Tick -= ClientUpdateTimer_Tick;
                clientUpdateTimer = null;
            }
        }

        private void ClientUpdateTimerRun()
        {
            // Only one timer is kept, so calling this again while it runs is a no-op. The
            // DispatcherTimer ticks on the dispatcher of the thread that creates it.
            if (null == clientUpdateTimer)
            {
                clientUpdateTimer = new DispatcherTimer()
                {
                    Interval = new TimeSpan(0, 0, 0, 0, CLIENT_UPDATE_INTERVAL_MS)
                };
                clientUpdateTimer.Tick += ClientUpdateTimer_Tick;
                clientUpdateTimer.Start();
            }
        }

        private void ClientUpdateTimer_Tick(object sender, EventArgs e)
        {
            var timer = (DispatcherTimer)sender;
            // Stopping the timer during Update keeps ticks from queuing behind a slow update, so
            // the 50 ms interval counts from the end of each update.
            timer.Stop();
            clientManager?.Client?.Update();
            timer.Start();
        }

        /// <summary>
        /// Returns null when creation failed, and each later read tries creation again.
        /// </summary>
        public iClientManager ClientManager
        {
            get
            {
                if (null == clientManager)
                {
                    CreateClientManager();
                }
                return clientManager;
            }
        }

        public iClient Client
        {
            get
            {
                if (null == ClientManager)
                {
                    return null;
                }
                // The update timer starts only after a SUCCESS result. On failure, the null client
                // is returned and the next read retries creation.
                if (null == ClientManager.Client && eClientCreateResult.SUCCESS == ClientCreate())
                {
                    ClientUpdateTimerRun();
                }
                return ClientManager.Client;
            }
        }

        internal iLogger Logger => logger ?? (logger = LogManager.GetLogger(eUILogType.MODEL));

        /// <summary>
        /// Holds its default value until the first creation attempt.
        /// </summary>
        internal eClientCreateResult ClientCreateResult { get; private set; }

        internal eLibraryInitResult  LibraryInitResult { get; private set; }

        /// <summary>
        /// CreateClientManager may replace this with its short form when the path has non-ASCII
        /// characters.
        /// </summary>
        internal string WorkPath { get; private set; }

        internal string LogPath { get; }
    }
}
