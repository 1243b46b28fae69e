/*
 * Drives the native client from startup to either the main window or exit. Init takes the client
 * from the eClientManager singleton and routes on its state. An initialized client launches the
 * app. A missing or failed client shows an error on the splash window's dispatcher and then shuts
 * the app down. A client still Initializing gets a StateChange subscription, so the same two
 * outcomes run later. Shutdown unsubscribes and destroys the manager.
 */
using DesktopApp.Model;
using DesktopApp.Services.Singleton;
using DesktopApp.Utils;
using xClientInterfaces;

namespace DesktopApp
{
    internal static class eAppAPIClientFlow
    {
        private static iClient client;

        /// <summary>
        /// Resolved through Instance() on each access rather than cached in a field.
        /// </summary>
        private static eClientManager ClientManager => eClientManager.Instance();

        public static void Init()
        {
            client = ClientManager.Client;

            if (client != null)
            {
                OnClientCreated();
            }
            else
            {
                OnClientCreateFailed();
            }
        }

        public static void Shutdown()
        {
            if (client != null)
            {
                client.StateChange -= Client_StateChange;
                client = null;
            }

            // Runs even when Init never got a client, so a manager whose client creation failed is
            // still destroyed.
            eClientManager.Instance().Destroy();
        }

        #region Private Methods

        private static void OnClientCreateFailed()
        {
            // Uses the splash window's dispatcher, so ShowSplashScreen must have run before Init.
            App.GetService<IWindowService>().SplashWindow.Dispatcher.InvokeAsync(() =>
            {
                eMessageBoxes.ShowFailCreateClientMessageBox(ClientManager.LibraryInitResult, ClientManager.ClientCreateResult);
                // Shutdown is queued on the App dispatcher rather than called inline, so it runs
                // after this callback and its message box return. Because ShutdownMode is
                // OnExplicitShutdown, this call is what ends the app.
                AsyncShutDown();
            });
        }

        private static void OnClientCreated()
        {
            // Any state other than these three takes no action here.
            switch (client.State)
            {
                case eClientState.INITIALIZING_START:
                    client.StateChange += Client_StateChange;
                    break;

                case eClientState.INITIALIZED:
                    OnClientStateInitialized();
                    break;

                case eClientState.INIT_FAILED:
                    OnClientStateInitializationFailed();
                    break;
            }
        }

        private static void OnClientStateInitialized()
        {
            App.CurrentEx.LaunchAppWithClient();
        }

        private static void OnClientStateInitializationFailed()
        {
            App.GetService<IWindowService>().SplashWindow.Dispatcher.InvokeAsync(() =>
            {
                eMessageBoxes.ShowFailCreateClientInitFail();
                AsyncShutDown();
            });
        }

        private static void Client_StateChange(object sender, ClientStateChangeEventArgs e)
        {
            switch (e.CurrState)
            {
                case eClientState.INITIALIZED:
                    OnClientStateInitialized();
                    break;

                case eClientState.INIT_FAILED:
                    OnClientStateInitializationFailed();
                    break;
            }
        }

        private static void AsyncShutDown()
        {
            App.CurrentEx.Dispatcher.InvokeAsync(App.CurrentEx.Shutdown);
        }


        #endregion


    }
}
