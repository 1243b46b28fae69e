/*
 * The options read from the command line, after the link that may come first:
 *   --disable-check-dependencies   skips the start-up check of the files the app needs
 *   --disable-websocket-server     does not start the local WebSocket command channel
 *   --user-data-dir=PATH           keeps the work and log folders in PATH
 * Names are matched without regard to case; anything else is left to the link handling.
 */
using System;

namespace DesktopApp
{
    internal static class LaunchArguments
    {
        private const string ARG_DISABLE_CHECK_DEPENDENCIES = "--disable-check-dependencies";
        private const string ARG_DISABLE_WEBSOCKET_SERVER = "--disable-websocket-server";
        private const string ARG_USER_DATA_DIR = "--user-data-dir=";

        static LaunchArguments()
        {
            // The first item is the program's path.
            string[] args = Environment.GetCommandLineArgs();
            for (int i = 1; i < args.Length; i++)
            {
                string arg = args[i];

                if (string.Equals(arg, ARG_DISABLE_CHECK_DEPENDENCIES, StringComparison.OrdinalIgnoreCase))
                {
                    DisableCheckDependencies = true;
                }
                else if (string.Equals(arg, ARG_DISABLE_WEBSOCKET_SERVER, StringComparison.OrdinalIgnoreCase))
                {
                    DisableWebSocketServer = true;
                }
                else if (arg.StartsWith(ARG_USER_DATA_DIR, StringComparison.OrdinalIgnoreCase) && arg.Length > ARG_USER_DATA_DIR.Length)
                {
                    UserDataDir = arg.Substring(ARG_USER_DATA_DIR.Length);
                }
            }
        }

        public static bool DisableCheckDependencies { get; }

        public static bool DisableWebSocketServer { get; }

        /// <summary>
        /// Null when not given; the work folder is then under the local application data.
        /// </summary>
        public static string UserDataDir { get; }
    }
}
