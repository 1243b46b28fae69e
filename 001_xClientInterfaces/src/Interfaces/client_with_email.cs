/*
 * Declares the contracts for a client that sends and loads cryptomail through linked email
 * accounts. An iClientManager creates and destroys the one iClient and builds the settings,
 * connection-settings and link objects that other calls take. The iClient exposes its email
 * accounts, cryptomail, settings and lifecycle calls. To send, a caller gets an iCryptomailSender
 * from iCryptomail for an account, fills in addresses, attachments, subject and content, then
 * calls Send. To load, a caller gets an iCryptomailLoader for a link and account and calls Load.
 * Most calls return an enum start result and report later progress through events and State
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;


namespace xClientInterfaces {
    #region Interfaces (14) 

    /// <summary>
    /// Attachment of a loaded cryptomail, reached through iCryptomailLoader.Attachments or
    /// Embedded; it implements IDisposable, so holders should dispose it when done.
    /// </summary>
    public interface iAttachment: IDisposable
    {
        #region Properties (8) 

        /// <summary>
        /// Values come from eAttachmentState, whose members are declared from NOT_DOWNLOADED
        /// through DOWNLOADING, CACHED and EXTRACTING to EXTRACTED, followed by FAIL, CANCELLING
        /// and CANCELLED.
        /// </summary>
        eAttachmentState State { get; }

        /// <summary>
        /// Where the attachment's content is kept: StorageType tells whether to read Buffer or
        /// DstPath.
        /// </summary>
        iCryptocontent Cryptocontent { get; }

        string DisplayName { get; }

        float DownloadRate { get; }

        int Id { get; }

        ulong Size { get; }

        /// <summary>
        /// A download start result rather than a state, so it has its own set of failure codes
        /// apart from State.
        /// </summary>
        eResourceDownloadStartResult FailReason { get; }

        IEnumerable<iDeliveryInfo> DeliveryInfos { get; }

        eAttachmentType Type { get; }
        #endregion Properties 

        #region Methods (1) 

        /// <summary>
        /// Each failure is a negative code. For example, FAIL_LINK_NOT_EXTRACTED is -5 and
        /// FAIL_NOT_AUTHORIZED is -1, while SUCCESS is 0.
        /// </summary>
        eClientCryptomailLoadSetReadStartResult SetRead();
        #endregion Methods 
    } // interface iAttachment 


    /// <summary>
    /// Upload-side counterpart of iAttachment, which iCryptomailSender.AttachmentAdd hands back
    /// through its out parameter.
    /// </summary>
    public interface iAttachmentUpload: IDisposable
    {
        #region Properties (7) 

        eAttachmentUploadState State { get; }

        string DisplayName { get; }

        int Id { get; }

        float ProcessingRate { get; }

        ulong Size { get; }

        eResourceUploadStartResult FailReason { get; }

        eAttachmentType Type { get; }
        #endregion Properties 
    } // interface iAttachmentUpload 


    /// <summary>
    /// Root object of the API, reached through iClientManager.Client once CreateClient has been
    /// called.
    /// </summary>
    public interface iClient
    {
        #region Events (1) 

        event EventHandler<ClientStateChangeEventArgs> StateChange;

        event EventHandler<Client.CheckEmailsAccessByLinkEventArgs> CheckEmailsAccessByLinkComplete;
        #endregion Events 

        #region Properties (4) 

        iCryptomail Cryptomail { get; }

        iEmailAccounts EmailAccounts { get; }

        /// <summary>
        /// Moves through eClientState, whose members run from INITIALIZING_START through SUSPENDED
        /// to CLOSED.
        /// </summary>
        eClientState State { get; }

        iSettings Settings { get; }

        iCrashReportSettings CrashReportSettings { get; }
        #endregion Properties 

        #region Methods (5) 

        void Resume();

        void Suspend();

        void Update();

        void UpdateUIActive();

        /// <summary>
        /// Takes an iSettings, which iClientManager.CreateSettings is the shown way to build.
        /// </summary>
        void SetupSettings(iSettings A_0);

        /// <summary>
        /// Takes an iStealthLink from iClientManager.CreateLink. The return value is a start
        /// result, and the CheckEmailsAccessByLinkComplete event is declared next to it.
        /// </summary>
        eClientCheckEmailsAccessByLinkResult CheckEmailsAccessByLink(iStealthLink link);

        void SetupCrashReportSettings(sCrashReportSettings settings);

        void ReportCrash(sCrashReportInfo info);
        #endregion Methods 
    } // interface iClient 


    /// <summary>
    /// Factory and owner of the single client: CreateClient must come before Client is used, and
    /// DestroyClient undoes it.
    /// </summary>
    public interface iClientManager: IDisposable
    {
        #region Properties (1) 

        iClient Client { get; }
        #endregion Properties 

        #region Methods (5) 

        /// <summary>
        /// Reports on two levels. The return value covers the client, for example
        /// FAIL_ALREADY_CREATED (-1). The out apiResult covers library start-up against workPath
        /// and logPath, for example FAIL_PATH_NOT_ACCESSIBLE (-2).
        /// </summary>
        eClientCreateResult CreateClient(string workPath, string logPath, out eLibraryInitResult apiResult);

        /// <summary>
        /// The port is a ushort, so only 0 to 65535 can be passed. The unnamed third argument picks
        /// NONE, SSL_OR_TLS or START_TLS.
        /// </summary>
        iEmailConnectionSettings CreateEmailConnectionSettings(string server, ushort port, eConnectionEncryption __unnamed002);

        /// <summary>
        /// MarshalAs U1 passes the bool as a single byte across the interop boundary instead of the
        /// default four-byte form.
        /// </summary>
        iSettings CreateSettings(
          [MarshalAs(UnmanagedType.U1)] bool useFingerprint, eDropAuthorizationTimeout dropAuthorizationTimeout
        );

        /// <summary>
        /// Turns link text into the iStealthLink object that GetLoader, ReleaseLoader and
        /// CheckEmailsAccessByLink accept.
        /// </summary>
        iStealthLink CreateLink(string linkText);

        /// <summary>
        /// The bool result is marshalled as one byte, like useFingerprint in CreateSettings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool DestroyClient();
        #endregion Methods 
    } // interface iClientManager 


    public interface iCountryPhoneCode: IDisposable
    {
        #region Properties (2) 

        string CallingCode { get; }

        string CountryCode { get; }
        #endregion Properties 
    } // interface iCountryPhoneCode 


    /// <summary>
    /// The Buffer or the DstPath is the one to read, as StorageType (BUFFER or FILE) says.
    /// </summary>
    public interface iCryptocontent: IDisposable
    {
        #region Properties (3) 

        byte[] Buffer { get; }

        string DstPath { get; }

        eCryptocontentStorageType StorageType { get; }

        iStorage MemoryStorage { get; }
        #endregion Properties 
    } // interface iCryptocontent 


    /// <summary>
    /// Hands out a loader or sender per account. A loader is keyed by a link and account pair, and
    /// ReleaseLoader takes that same pair to let it go.
    /// </summary>
    public interface iCryptomail
    {
        #region Methods (2) 

        iCryptomailLoader GetLoader(iStealthLink A_0, iRDAccount A_1);

        /// <summary>
        /// Returns the sender and also sets an out start result. For example,
        /// FAIL_EMAIL_ACCOUNT_NOT_LOGGED_IN (-2) gives the reason when the account is not logged
        /// in.
        /// </summary>
        iCryptomailSender GetSender(
          iRDAccount __unnamed000, out eClientCryptomailSendStartResult __unnamed001
        );

        void ReleaseLoader(iStealthLink link, iRDAccount account);
        #endregion Methods 
    } // interface iCryptomail 


    /// <summary>
    /// One recipient entry held by a sender. State and CheckResult follow the phone and user checks
    /// that AddressPhoneSetup takes part in.
    /// </summary>
    public interface iCryptomailAddress: IDisposable
    {
        #region Properties (5) 

        eUserCheckResult CheckResult { get; }

        string Email { get; }

        eCryptomailAddressState State { get; }

        eUserPhoneNumberSetResult SetPhoneNumberResult { get; }

        eCryptomailAddressUserType UserType { get; }
        #endregion Properties 
    } // interface iCryptomailAddress 


    /// <summary>
    /// Fetches one cryptomail for a link. Load starts the work, State moves through
    /// eCLoadExecutorState, and attachments are loaded one at a time with LoadAttachment.
    /// </summary>
    public interface iCryptomailLoader: IDisposable
    {
        #region Events (3) 

        event EventHandler<CLoadAttachmentUpdateEventArgs> AttachmentUpdate;

        event EventHandler DownloadRateUpdate;

        event EventHandler<CLoadStateChangeEventArgs> StateChange;

        event EventHandler<CCryptoRecallEventArgs> RecallComplete;

        event EventHandler<CCryptoOnRecallEventArgs> OnRecalled;

        event EventHandler<CCryptoDeliveryInfosGetEventArgs> DeliveryInfosGetComplete;

        event EventHandler<CCryptoOnDeliveryInfosChangedEventArgs> OnDeliveryInfosChanged;

        event EventHandler<CCryptoAttachmentDeliveryInfosGetEventArgs> AttachmentDeliveryInfosGetComplete;

        event EventHandler<CCryptoOnAttacmentDeliveryInfosChangedEventArgs> OnAttachmentDeliveryInfosChanged;
        #endregion Events 

        #region Properties (13) 

        IEnumerable<iAttachment> Attachments { get; }

        IEnumerable<iAttachment> Embedded { get; }

        float DownloadRate { get; }

        iEmailHeader EmailHeader { get; }

        eCLoadExecutorFailReason FailReason { get; }

        eResourceDownloadStartResult FailReasonService { get; }

        string HTMLBody { get; }

        iStealthLink Link { get; }

        iRDAccount RDAccount { get; }

        /// <summary>
        /// The same recall moment is also exposed as a DateTime through RecallDelayedDate, while
        /// this property gives the raw ulong form.
        /// </summary>
        ulong RecallDelayedDateTime { get; }

        /// <summary>
        /// Takes one of NONE, RECALLING or RECALLED.
        /// </summary>
        eResourceStateRecall RecallState { get; }

        uint Restrictions { get; }

        eCLoadExecutorState State { get; }

        IEnumerable<iDeliveryInfo> DeliveryInfos { get; }

        DateTime RecallDelayedDate { get; }

        DateTime RecalledDate { get; }

        bool IsRecalled { get; }
        #endregion Properties 

        #region Methods (5) 

        bool CheckBusy();

        eClientCryptomailLoadDeliveryInfosStartResult DeliveryInfosGet();

        eClientCryptomailLoadDeliveryInfosStartResult AttachmentDeliveryInfosGet(iAttachment attachment);

        /// <summary>
        /// Recall starts asynchronously. RecallComplete and OnRecalled are the events declared for
        /// its outcome, and IsRecalled and RecalledDate reflect the result.
        /// </summary>
        eClientCryptomailResourceRecallStartResult Recall(DateTime dateTime);

        void Cancel();

        /// <summary>
        /// The result only says whether loading began. For example, FAIL_ALREADY_LOADING (-4) means
        /// a load is already under way, and FAIL_BIO_AUTHORIZATION_ABSENT (-5) is another failure
        /// code.
        /// </summary>
        eClientCryptomailLoadStartResult Load();

        /// <summary>
        /// One overload takes a destination file and the other has none. Both return the same start
        /// result, which fails with FAIL_LOADER_STATE (-3) or FAIL_ATTACHMENT_NOT_FOUND (-4).
        /// </summary>
        eCryptoAttachmentLoadStartResult LoadAttachment(iAttachment attachment, string dstFile);

        eCryptoAttachmentLoadStartResult LoadAttachment(iAttachment attachment);

        eClientCryptomailLoadSetReadStartResult SetRead();
        #endregion Methods 
    } // interface iCryptomailLoader 


    /// <summary>
    /// Builds and sends one cryptomail. Setup calls return FAIL_NOT_EDIT_MODE unless the sender
    /// accepts edits, and Send moves State on from EDIT through the upload and sending stages.
    /// </summary>
    public interface iCryptomailSender: IDisposable
    {
        #region Events (6) 

        event EventHandler<CSendAddressStateChangeEventArgs> AddressStateChange;

        event EventHandler<CSendAttachmentEventArgs> AttachmentUpdate;

        event EventHandler<CSendAttachmentEventArgs> AttachmentUploadRateUpdate;

        event EventHandler<CSendAttachmentEventArgs> AttachmentEmbeddedNew;

        event EventHandler<CSendLinkObtainedEventArgs> LinkObtained;

        event EventHandler UploadRateUpdate;

        event EventHandler<CSendStateChangeEventArgs> StateChange;
        #endregion Events 

        #region Properties (14) 

        IEnumerable<iAttachmentUpload> Attachments { get; }

        IEnumerable<iCryptomailAddress> AddressesBCC { get; }

        IEnumerable<iCryptomailAddress> AddressesCC { get; }

        IEnumerable<iCryptomailAddress> AddressesTo { get; }

        /// <summary>
        /// Declared beside the To, CC and BCC lists as a separate set of addresses.
        /// </summary>
        IEnumerable<iCryptomailAddress> AddressesUnique { get; }

        IEnumerable<iAttachmentUpload> Embedded { get; }

        eCSendExecutorFailReason FailReason { get; }

        eResourceUploadStartResult FailReasonService { get; }

        ulong RecallDelayedDateTime { get; }

        iRDAccount RDAccount { get; }

        uint Restrictions { get; }

        eCSendExecutorState State { get; }

        string Subject { get; }

        float UploadRate { get; }
        #endregion Properties 

        #region Methods (12) 

        bool CheckBusy();

        void Cancel();

        /// <summary>
        /// The address type is TO, CC or BCC. Adding the same email twice returns
        /// FAIL_EMAIL_ALREADY_ADDED (-4).
        /// </summary>
        eCryptomailExecutorSenderAddressAddResult AddressAdd(eCryptomailAddressType __unnamed000, string email);

        eCryptomailExecutorSenderAddressDelResult AddressDelete(
          eCryptomailAddressType __unnamed000, string email
        );

        /// <summary>
        /// Uses its own code, FAIL_INVALID_ORDER (-4), besides FAIL_ADDRESS_NOT_FOUND (-5) for an
        /// email that is not among the added addresses.
        /// </summary>
        eCryptomailExecutorSenderAddressPhoneSetResult AddressPhoneSetup(string email, string phoneNumber);

        /// <summary>
        /// File form: the caller passes the size, and FAIL_CANT_GET_ACCESS_TO_SRC_FILE (-4) covers
        /// a source file that cannot be opened.
        /// </summary>
        eCryptomailExecutorSenderAttachmentAddResult AttachmentAdd(
          string name, string filePathName, ulong size, out iAttachmentUpload __unnamed003
        );

        /// <summary>
        /// In-memory form: bufferSize is a uint, so it is limited to 32 bits even though the file
        /// form takes a ulong size.
        /// </summary>
        eCryptomailExecutorSenderAttachmentAddResult AttachmentAdd(
          string name, byte[] buffer, uint bufferSize, out iAttachmentUpload __unnamed003
        );

        void RefreshSendRate();

        eCryptomailExecutorSenderSetupResult SetupSubject(string subject);

        eCryptomailExecutorSenderSetupResult SetupContent(string content);

        eCryptomailExecutorSenderSetupResult SetupRestrictions(uint A_0);

        eCryptomailExecutorSenderSetupResult SetupRecallDelayed(DateTime dateTime);

        /// <summary>
        /// Checks run before sending. For example, no recipients gives FAIL_EMPTY_ADDRESSES (-1), a
        /// recall time in the past gives FAIL_DELAY_RECALL_DT_IN_PAST (-5), and bad restrictions
        /// give FAIL_INVALID_RESTRICTIONS (-6).
        /// </summary>
        eCryptomailSendStartResult Send();
        #endregion Methods 
    } // interface iCryptomailSender 


    /// <summary>
    /// Adds one email account step by step. Each Setup call answers a waiting state of
    /// eEAAddExecutorState, and a call made out of turn returns FAIL_REQUEST_ORDER (-1).
    /// </summary>
    public interface iEAAddExecutor: IDisposable
    {
        #region Properties (2) 

        string Email { get; }

        eEAAddExecutorState State { get; }

        string OAuthLoginURL { get; }

        eEAAddAuthFailReason ReceiverLoginFailReason { get; }
        #endregion Properties 

        #region Methods (4) 

        bool CheckBusy();

        eEAExecutorAddSetupStartResult SetupEWSUrl(string url);

        eEAExecutorAddSetupStartResult SetupLoginRedirectUrlWithToken(string url);

        void Cancel();

        eEAExecutorAddSetupStartResult SetupIMAPSettings(iEmailConnectionSettings imap, string login);

        /// <summary>
        /// Supplies the email, password and login that the WAIT_FOR_VALID_NAME_OR_PASSWORD stage
        /// asks for.
        /// </summary>
        eEAExecutorAddSetupStartResult SetupRequisites(string email, string password, string login);

        eEAExecutorAddSetupStartResult SetupSMTPSettings(iEmailConnectionSettings smtp, bool sendWithoutAuthorize);
        #endregion Methods 
    } // interface iEAAddExecutor 


    /// <summary>
    /// One linked email account with separate receiver and sender sides, each with its own state,
    /// fail reason, login URL and login or logout call.
    /// </summary>
    public interface iEmailAccount
    {
        #region Events (4) 

        event EventHandler AddressCacheChange;

        event EventHandler<EAConnectionStateChangeEventArgs> ImapConnectionStateChange;

        event EventHandler SetupSettingsComplete;

        event EventHandler<EAConnectionStateChangeEventArgs> SmtpConnectionStateChange;

        event EventHandler RDAccountsRefreshed;

        event EventHandler<EA_ChangeSettingsStateChangeEventHandlerArgs> ChangeSettingsStateChange;
        #endregion Events 

        #region Properties (11) 

        IEnumerable<string> EmailAddressesCache { get; }

        string Email { get; }

        iEmailConnectionSettings IMAPSettings { get; }

        string Password { get; }

        iRDAccounts RDAccounts { get; }

        iEmailConnectionSettings SMTPSettings { get; }

        eEAStatus Status { get; }

        eEmailConnectionState ReceiverState { get; }

        eEmailConnectionState SenderState { get; }

        eEmailConnectionFailReason ReceiverFailLoginReason { get; }

        eEmailConnectionFailReason SenderFailLoginReason { get; }

        string ReceiverLoginURL { get; }

        string SenderLoginURL { get; }
        #endregion Properties 

        #region Methods (5) 

        eEALoginStartResult ReceiverLogin();

        eEALoginStartResult SenderLogin();

        void ReceiverLogout();

        void SenderLogout();

        /// <summary>
        /// Completes a browser-based login by passing back the redirect URL that carries the token,
        /// after the login URL has been opened.
        /// </summary>
        eEALoginStartResult ReceiverLoginProcessRedirectURLWithToken(string url);

        eEALoginStartResult SenderLoginProcessRedirectURLWithToken(string url);

        /// <summary>
        /// Replaces the password and both connection settings together. FAIL_IN_PROGRESS (-3) means
        /// a change is already running, and ChangeSettingsStateChange reports on it.
        /// </summary>
        eEASettingsSetupStartResult SetupSettings(
          string password, iEmailConnectionSettings imap, iEmailConnectionSettings smtp
        );
        #endregion Methods 
    } // interface iEmailAccount 


    /// <summary>
    /// Collection of linked accounts. Each Add variant only starts the work, and AddingStateChange
    /// and RemoveComplete report how it ends.
    /// </summary>
    public interface iEmailAccounts
    {
        #region Events (2) 

        event EventHandler<EAAddStateChangeEventArgs> AddingStateChange;

        event EventHandler<EARemoveCompleteEventArgs> RemoveComplete;
        #endregion Events 

        #region Properties (1) 

        IEnumerable<iEmailAccount> Items { get; }
        #endregion Properties 

        #region Methods (3) 

        /// <summary>
        /// Adding an email that is already present returns FAIL_UNIQUE_CHECK (-2).
        /// </summary>
        eEAAddStartResult Add(string email, string password);

        eEAAddStartResult AddSimple(eEmailServiceType serviceType, string email, string login, string password, bool sendWithoutAuthorize, string ewsUrl);

        eEAAddStartResult AccountAddOAuth2(eEmailServiceType serviceType);

        /// <summary>
        /// Looks the account up by its email string, the same key that Remove takes.
        /// </summary>
        iEmailAccount Find(string email);

        eEARemoveStartResult Remove(string email);
        #endregion Methods 
    } // interface iEmailAccounts 


    public interface iEmailBox
    {
        #region Properties (2) 

        string Address { get; }

        string Name { get; }
        #endregion Properties 
    } // interface iEmailBox 


    #endregion Interfaces 
} // namespace xClientInterfaces
