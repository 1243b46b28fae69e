/*
 * Owns the client instance and the process-wide log manager, and marks the start and end of each
 * logging session with banner lines. The full constructor stores the log manager in a static field
 * that every logger lookup goes through, including the attachment loggers. GetLogManager
 * substitutes a dummy when none was given. Disposal runs once, tears down the client and closes
 * the session in the log. The class also turns link text into stealth links and makes sure a data
 * folder exists.
 */
namespace xClientWithEmailAPI
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using xClientInterfaces;

    /// <summary> Client manager is central, from where iClient can be accessed </summary>
    public partial class eClientManager : iClientManager
    {
        /// <summary> API version as var </summary>
        private Version version;

        /// <summary> Backed reference </summary>
        private eClient client;

        /// <summary> The global instance of the log manager. </summary>
        private static iLogManager logManager = null;

        /// <summary> Running number handed to loggers as their instance id. </summary>
        internal static int logInstanceCounter;

        /// <summary> Set once the manager has been disposed. </summary>
        private bool isDisposed;

        private iLogger logger;

        /// <summary> Main constructor </summary>
        /// <param name="version">version to override value implanted</param>
        /// <param name="logManager">The log manager interface to set the log levels.</param>
        public eClientManager(Version version, iLogManager logManager)
            : base()
        {
            this.version = version;
            this.client = null;
            this.isDisposed = false;
            this.logger = null;
            // The field is static, so the last manager constructed replaces the log manager for
            // all instances and for loggers created afterwards.
            eClientManager.logManager = logManager;

            Logger.Info("===============================================================================================");
            Logger.Info("Start new Session ({0:s})", DateTime.Now);
            Logger.Info("");
        }

        /// <summary> Minimal constructor to be used for testing purpose </summary>
        /// <param name="version">version to override value implanted</param>
        public eClientManager(Version version)
            : base()
        {
            this.version = version;
            this.client = null;
            this.isDisposed = false;
            // The static log manager is left as it is, so logging uses whatever was set earlier or
            // the dummy from GetLogManager.
            this.logger = null;
        }

        private void ReleaseResources()
        {
            if (!isDisposed)
            {
                // The flag is set first, so a second dispose, or a re-entry while tearing down,
                // does nothing.
                this.isDisposed = true;
                DestroyClient();

                // After DestroyClient, any client still referenced is disposed and the reference
                // cleared, so Client then returns null.
                eClient internalClient = this.client;
                if (internalClient != null)
                {
                    internalClient.Dispose();
                    this.client = null;
                }

                Logger.Info("-----------------------------------------------------------------------------------------------");
            }
        }

        public virtual iClient Client { get { return this.client; } }

        public virtual iStealthLink CreateLink(string linkText)
        {
            // Null or empty text gives null rather than a link, while "abc" gives a new
            // eStealthLink.
            return string.IsNullOrEmpty(linkText)
                       ? null
                       : new eStealthLink(linkText);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private static bool InitializeRdSettings(string dataFolder)
        {
            try
            {
                // Ensure data folder structure.
                if (!Directory.Exists(dataFolder))
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(dataFolder);
                }

                return true;
            }
            catch (Exception e)
            {
                string messageText = e.Message;
                Console.WriteLine("The initializing of the file structure failed: {0}", messageText);
                return false;
            }
        }

        private iLogger Logger {
            get {
                if (logger == null)
                {
                    iLogManager logManager = eClientManager.GetLogManager();
                    // Unlike the attachment loggers, this logger is requested without an instance
                    // id.
                    logger = logManager.GetLogger(eLogTypes.eLogManager);
                }

                return logger;
            }
        }

        /// <summary> Returns the global log manager, falling back to a dummy one. </summary>
        public static iLogManager GetLogManager()
        {
            if (eClientManager.logManager == null)
            {
                eClientManager.logManager = new DummyLogManager(); 
            }

            return eClientManager.logManager;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
