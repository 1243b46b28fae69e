/*
 * Runs the WPF application's lifetime. OnStartup first lets a browser IPC handler consume the
 * arguments and then creates eAppSingleton. Only the first process hooks the crash handler, checks
 * dependencies, builds the DI container and starts logging. It then shows the splash screen and
 * starts the client flow plus the local WebSocket command channel. eAppAPIClientFlow calls
 * LaunchAppWithClient once the native client is ready, which starts CEF and the services and opens
 * the main window. Commands and incoming links go to MainStartWindow on the UI thread. Dispose,
 * called from OnExit or the crash handler, tears everything down.
 */
using DesktopApp.CEF;
using DesktopApp.Interfaces;
using DesktopApp.Localization;
using DesktopApp.Services;
using DesktopApp.Services.Singleton;
using DesktopApp.Services.Transient;
using DesktopApp.UI.Localization;
using DesktopApp.UI.Windows;
using DesktopApp.Utils;
using DesktopApp.Utils.DI;
using DesktopApp.Windows;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using WpfUIHelpers.Theming;

namespace DesktopApp
{
    public sealed partial class App : System.Windows.Application, IDisposable, IInputLinkListener
    {
        internal System.Version Version { get; } = Assembly.GetExecutingAssembly().GetName().Version;
        internal IServiceProvider ServiceProvider { get; private set; }
        /// <summary>
        /// Returns default when T is not registered, whereas GetService throws
        /// InvalidOperationException. Both need InflateServiceProvider to have run.
        /// </summary>
        internal static T TryGetService<T>() => CurrentEx.ServiceProvider.GetService<T>();
        internal static T GetService<T>() => CurrentEx.ServiceProvider.GetRequiredService<T>();
        internal static Scoped<T> GetScopedService<T>() => CurrentEx.ServiceProvider.GetRequiredScopedService<T>();

        private void InflateServiceProvider()
        {
            var _services = new ServiceCollection();
            ConfigureServices(_services);

            ServiceProvider = _services.BuildServiceProvider();
        }


        private static void ConfigureServices(IServiceCollection collection)
        {
            // Services only as dependencies
            collection.AddSingleton<ICrashReporterService, eCrashReporterService>();
            collection.AddSingleton<IIdleCheckerService, eIdleCheckerService>();

            // Presentation Services
            collection.AddSingleton<UI.Windows.IMessageBoxServiceEx, UI.Windows.eMesageBoxService>();

            // Singleton Services
            collection.AddSingleton<IWebSocketServer, WebSocketServerImpl>();
            collection.AddSingleton<ILocalizationProvider, ResxLocalizationProvider>();
            collection.AddSingleton<ILocalizationService, LocalizationManager>();
            // Registers the existing Settings.Default object, so every resolve returns that one
            // instance.
            collection.AddSingleton<ISettingsService>(DesktopApp.Properties.Settings.Default);
            collection.AddSingleton<IAppVersionManager, eAppVersionManager>();

            collection.AddSingleton<IWindowService, eWindowManager>();

            collection.AddSingleton<IMainWindow, MainStartWindow>();
            collection.AddSingleton<ISplashWindow, SplashWindow>();

            // Transient Services
            collection.AddTransient<IOAuth2Authentificator, eBrowserBasedOAuth2Authentificator>();
        }


        #region Startup management assets

        private void StartServices()
        {
            // Called only from LaunchAppWithClient, so these services start after the native
            // client has initialized.
            ServiceProvider.GetService<ICrashReporterService>().Start();
            ServiceProvider.GetService<IIdleCheckerService>().Start();
        }

        private void DisposeServices()
        {
            (ServiceProvider as IDisposable)?.Dispose();
            ServiceProvider = null;
        }

        #endregion


        private eAppSingleton appSingleton;
        private IWebSocketServer WebSocketServer { get; set; }

        internal string IPCLink { get; set; } = null;
        internal static App CurrentEx => (App)Current;



        #region Application Startup

        protected override void OnStartup(StartupEventArgs e)
        {
            // When the IPC handler accepts the arguments, startup ends here with no singleton,
            // services or window, and base.OnStartup is not called.
            if (new eWebBrowserIPCHandler().TryHandle(e.Args)) return;

            appSingleton = new eAppSingleton(this, e);

            // A later process skips all setup and base.OnStartup.
            if (appSingleton.IsFirstProcess)
            {
                OnAppInstanceSingleCreated();
                base.OnStartup(e);
            }

            // With explicit shutdown, closing the last window does not end the app. It ends
            // through a Shutdown call, such as the one in eAppAPIClientFlow, or through
            // Environment.Exit.
            Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
        }

        #endregion

        #region Application Shutdown

        protected override void OnExit(ExitEventArgs e)
        {
            Dispose();
            base.OnExit(e);
        }

        private void CleanUpManagedResources()
        {
            // WebSocketServer stays null when startup ran in a later process or the channel was
            // disabled, so it is checked before teardown.
            if (WebSocketServer != null)
            {
                WebSocketServer.OnMessageGot -= WebSocketServer_OnMessageGot;
                WebSocketServer.Dispose();
                WebSocketServer = null;
            }

            eBiometricExecutor.Shutdown();
            eCefLifetime.Shutdown();

            ServiceProvider?.GetService<IWindowService>()?.Dispose();
            eAppAPIClientFlow.Shutdown();

            // Writes nothing when Initialize never ran, as in a later process.
            eAppLogger.Shutdown();

            eThemeManager.Current.Dispose();

            DisposeServices();
            appSingleton = appSingleton.DisposeSafe();
            DispatcherUnhandledException -= OnDispatcherUnhandledException;
        }

        private void CleanUpNativeResources()
        {
            
        }

        private void StartWebSocketServer()
        {
            if (WebSocketServer == null)
            {
                WebSocketServer = GetService<IWebSocketServer>();
                WebSocketServer.OnMessageGot += WebSocketServer_OnMessageGot;
                WebSocketServer.Start();
            }
        }

        #endregion

        #region UIEventHandler


        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Only the first process initialized eAppLogger. The null-conditional also covers a
            // crash that happens before appSingleton is assigned.
            if ((appSingleton?.IsFirstProcess) ?? false)
            {
                eAppLogger.Log(e.Exception);
            }

            eMessageBoxes.ShowAppCrashedMessage();

            // Errors during cleanup are swallowed so a failing teardown still ends in
            // Environment.Exit(-2).
            try
            {
                Dispose();
            }
            catch (Exception)
            { }

            Environment.Exit(-2);

        }

        #endregion

        #region  Lyfetime method

        private void OnAppInstanceSingleCreated()
        {
            Current.DispatcherUnhandledException += OnDispatcherUnhandledException;

            if (!LaunchArguments.DisableCheckDependencies)
            {
                eDependencyChecker.AssertAllDependenciesPresent();
            }

            OnAppInstanceSingleCreated_();
        }

        /// <summary>
        /// NoInlining keeps this body out of the caller, so the JIT compiles it and loads the types
        /// it uses only after the caller's dependency check has passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAppInstanceSingleCreated_()
        {
            InflateServiceProvider();
            eAppLogger.Initialize();

            // The splash window must exist before Init, because the client-failure paths post
            // their message boxes to its dispatcher.
            GetService<IWindowService>().ShowSplashScreen();

            eAppAPIClientFlow.Init();

            if (!LaunchArguments.DisableWebSocketServer)
            {
                StartWebSocketServer();
            }
        }

        #endregion

        private void WebSocketServer_OnMessageGot(object sender, EventArgs<Guid, IWSMessage> e)
        {
            var _sessionId = e.FirstValue;
            var _msg = e.SecondValue as WSMessage;

            // Posted to the UI dispatcher so MainStartWindow handles each command, together with
            // its session id, on the UI thread.
            Current.Dispatcher.InvokeAsync(() =>
            {
                MainStartWindow.OnCommandGot(_sessionId, _msg.Command);
            });
        }

        private void TryProcessIPCLink()
        {
            // The link is cleared only when OnGotIPCLink returns true; otherwise it stays in
            // IPCLink.
            if (IPCLink != null && MainStartWindow.OnGotIPCLink())
            {
                IPCLink = null;
            }
        }

        #region Public Methods

        public void LaunchAppWithClient()
        {
            eThemeManager.Current.SyncMode = eThemeSyncMode.None;
            
            // CEF starts only here, once the native client is ready and before the main window is
            // shown.
            eCefLifetime.Initialize();

            StartServices();

            GetService<IWindowService>().ShowMainWindowOnStartup();
            // A link that arrived during startup is held in IPCLink and handled here, after the
            // main window is shown.
            TryProcessIPCLink();
        }

        public void Dispose()
        {
            CleanUpManagedResources();
            CleanUpNativeResources();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer runs only native cleanup, because managed objects may already be finalized
        /// when it runs. Dispose does both cleanups and then suppresses the finalizer.
        /// </summary>
        ~App()
        {
            CleanUpNativeResources();
        }

        #endregion

        #region Custom Assets

        void IInputLinkListener.LinkGot(string _link)
        {
            // Links that arrive while a message box is showing are dropped, not queued.
            if (eMessageBoxes.Service.IsShowing) { return; }

            Current.Dispatcher.InvokeAsync(() =>
            {
                // OnGotIPCLink takes no argument, so the link is stored in IPCLink before the
                // call.
                IPCLink = _link;
                // Before the main window exists, the link waits in IPCLink for LaunchAppWithClient.
                if (TryGetService<IWindowService>()?.MainVM != null)
                {
                    MainStartWindow.OnGotIPCLink();
                }
            });
        }

        #endregion
    }
}
