/*
 * Writes a session log. Initialize sets up the APP logger once and opens the session with a
 * banner, a timestamp, the branch name and assembly info. Shutdown writes the matching exit lines.
 * Log always tries the Windows event log and writes to the file log only after Initialize, so
 * crash handlers can call it before logging is set up.
 */
using DesktopApp.Enums;
using DesktopApp.Model;
using DesktopApp.Utils;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using xClientInterfaces;

namespace DesktopApp
{
    internal static class eAppLogger
    {
        #region Consts 

        /// <summary>
        /// The start banner uses '=' and the end banner uses '-', both 95 characters long, so a
        /// session's start and end can be told apart when reading the log.
        /// </summary>
        private static readonly string SESSION_START_SPLITTER = new string('=', 95);
        private static readonly string SESSION_END_SPLITTER = new string('-', 95);
        private const int SESSION_SPLITTER_LENGTH = 95;

        #endregion


        #region Public Methods

        public static iLogger Logger { get; private set; }
        /// <summary>
        /// Set only after Initialize_ returns, so if Initialize_ throws, later Log calls skip the
        /// file and Shutdown writes nothing.
        /// </summary>
        private static bool isInitialized;

        public static void Initialize()
        {
            if (isInitialized){ return; }

            Initialize_();
            isInitialized = true;
        }

        public static void Log(Exception _exception)
        {
            LogExceptionToEventLog(_exception);
            if (!isInitialized) { return; }
            LogExceptionToFile(_exception);
        }

        public static void Shutdown()
        {
            if (!isInitialized) { return; }
            Shutdown_();
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// NoInlining keeps this logger call in its own method, so its body is compiled only when
        /// an initialized Log reaches it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LogExceptionToFile(Exception _exception)
        {
            Logger.Error($"DispatcherUnhandledException({_exception.ToString()})");
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Initialize_()
        {
            LogManager.ReconfigLogTargets();
            Logger = LogManager.GetLogger(eUILogType.APP);
            Logger.Info(SESSION_START_SPLITTER);
            // The "s" format writes a sortable local time in the form yyyy-MM-ddTHH:mm:ss.
            Logger.Info($"Start new Session ({DateTime.Now:s}) | " + eAssemblyUtils.GetBranchName());
            Logger.Info("");

            LogAssemblyInfo();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Shutdown_()
        {
            Logger.Info("");
            Logger.Info($"Exit ({DateTime.Now:s})");
            Logger.Info(SESSION_END_SPLITTER);
        }

        private static void LogExceptionToEventLog(Exception _ex)
        {
            try
            {
                // Without a defined source, the failed operation otherwise throws a security exception.
                EventLog.WriteEntry(".NET Runtime", $"{_ex.Message}{Environment.NewLine}{_ex.StackTrace}", EventLogEntryType.Error, 1026);
            }
            catch (InvalidOperationException)
            { }
            catch (Win32Exception)
            { }
        }

        private static void LogAssemblyInfo()
        {
            var _name = Assembly.GetExecutingAssembly().GetName();
            Logger.Info($"{_name.Name} " +
                        $"({_name.Version}) " +
                        $"{_name.ProcessorArchitecture} " +
                        $"{ eAssemblyUtils.GetConfigurationName(true) }");
        }

        #endregion
    }
}
