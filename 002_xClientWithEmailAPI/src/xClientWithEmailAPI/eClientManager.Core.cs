/*
 * The half of eClientManager that creates and destroys the client over the core, and makes the
 * settings objects the app hands back to it.
 */
namespace xClientWithEmailAPI
{
    using System;
    using xClientInterfaces;
    using xClientWithEmail;

    public partial class eClientManager
    {
        /// <summary>
        /// Creates the one client over the data folder workPath (both folders are created when
        /// missing); its state reaches INITIALIZED through Update().
        /// </summary>
        public virtual unsafe eClientCreateResult CreateClient(string workPath, string logPath, out eLibraryInitResult apiResult)
        {
            Logger.Info("> CreateClient(work:'{0}', log:'{1}')", workPath, logPath);
            if (this.client != null)
            {
                apiResult = eLibraryInitResult.FAIL_ALREADY_INITIALIZED;
                return eClientCreateResult.FAIL_ALREADY_CREATED;
            }
            if (string.IsNullOrEmpty(workPath) || !InitializeRdSettings(workPath))
            {
                apiResult = eLibraryInitResult.FAIL_WORK_PATH_NOT_ACCESSIBLE;
                return eClientCreateResult.FAIL_CLIENT_API_INITIALIZATION;
            }
            if (string.IsNullOrEmpty(logPath) || !InitializeRdSettings(logPath))
            {
                apiResult = eLibraryInitResult.FAIL_LOG_PATH_NOT_ACCESSIBLE;
                return eClientCreateResult.FAIL_CLIENT_API_INITIALIZATION;
            }
            apiResult = eLibraryInitResult.SUCCESS;
            CoreClient core = CoreClient.Create(workPath);
            if (core == null)
            {
                return eClientCreateResult.FAIL_DB_INITIALIZATION;
            }
            this.client = new eClient(this.version, (xClientWithEmail.iClient*)Native.New(core));
            return eClientCreateResult.SUCCESS;
        }

        /// <summary>Starts closing the client; CLOSED follows through Update().</summary>
        public virtual bool DestroyClient()
        {
            Logger.Info("> DestroyClient()");
            return this.client != null && this.client.Close();
        }

        public virtual iEmailConnectionSettings CreateEmailConnectionSettings(string server, ushort port, eConnectionEncryption encryption)
        {
            return new eEmailConnectionSettings(server, port, encryption);
        }

        public virtual iSettings CreateSettings(bool useFingerprint, xClientInterfaces.eDropAuthorizationTimeout dropAuthorizationTimeout)
        {
            return new eSettings(useFingerprint, dropAuthorizationTimeout);
        }
    }
}
