namespace DesktopApp.Localization
{
    /// <summary>
    /// Keys of dictionary of localized strings
    /// </summary>
    public static class Keys
    {
        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string DropAuthorizationTimeout_DisplayText => "DropAuthorizationTimeout_DisplayText";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EADescr_WithoutRd => "EADescr_WithoutRd";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_Cultures => "Localization_Cultures";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_No => "Localization_No";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_Yes => "Localization_Yes";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDType_EXTERNAL => "RDType_EXTERNAL";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDType_INTERNAL => "RDType_INTERNAL";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDType_RESOLVING => "RDType_RESOLVING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_AccountsTitle => "SettingsPage_AccountsTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_DropTimeoutTitle => "SettingsPage_DropTimeoutTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_LanguageTitle => "SettingsPage_LanguageTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_Title => "SettingsPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_UseFingerprintTitle => "SettingsPage_UseFingerprintTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string StartPage_Description => "StartPage_Description";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string StartPage_Title => "StartPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAAddPage_Title => "EAAddPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_DefaultName => "Localization_DefaultName";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Command_Settings => "Command_Settings";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_AccountsDescription => "SettingsPage_AccountsDescription";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_AccountsDetails => "SettingsPage_AccountsDetails";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_RefreshAccountsTitle => "EAEditPage_RefreshAccountsTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_CredentialsTitle => "EAEditPage_CredentialsTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_EmailTitle => "Localization_EmailTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_ImapPortTitle => "EAEditPage_ImapPortTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_ImapServerTitle => "EAEditPage_ImapServerTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_ImapSettingsTitle => "EAEditPage_ImapSettingsTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_PasswordTitle => "Localization_PasswordTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_RemoveInfo => "EAEditPage_RemoveInfo";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_RemoveTitle => "EAEditPage_RemoveTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_SMDescription => "EAEditPage_SMDescription";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_SMTitle => "EAEditPage_SMTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_SMToAddInfo => "EAEditPage_SMToAddInfo";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_Title => "EAEditPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_Off => "Localization_Off";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_On => "Localization_On";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_Discard => "Localization_Discard";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_TryConnect => "Localization_TryConnect";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_Cancel => "Localization_Cancel";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_RemoveAccount => "Localization_RemoveAccount";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDEditPage_Title => "RDEditPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Command_Authorize => "Command_Authorize";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Command_ChangePassword => "Command_ChangePassword";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Command_Logout => "Command_Logout";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Command_Proceed => "Command_Proceed";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_RdServiceTitle => "Localization_RdServiceTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDAuthorizationPage_Title => "RDAuthorizationPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_ConfPasswordTitle => "Localization_ConfPasswordTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDChangePasswordPage_CurrentTitle => "RDChangePasswordPage_CurrentTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDChangePasswordPage_NewTitle => "RDChangePasswordPage_NewTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDChangePasswordPage_SetTitle => "RDChangePasswordPage_SetTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDChangePasswordPage_Title => "RDChangePasswordPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDEditPage_RemoveInfo => "RDEditPage_RemoveInfo";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDEditPage_RemoveTitle => "RDEditPage_RemoveTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDType_Title => "RDType_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_EmailAccountAlreadyAdded => "Err_EmailAccountAlreadyAdded";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_CodeEmpty => "Err_CodeEmpty";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_EmailEmpty => "Err_EmailEmpty";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_DomainEmpty => "Err_DomainEmpty";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_EmailIncorrect => "Err_EmailIncorrect";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_NewPasswordEmpty => "Err_NewPasswordEmpty";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_PasswordEmpty => "Err_PasswordEmpty";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_PasswordsEqual => "Err_PasswordsEqual";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_PortIncorrect => "Err_PortIncorrect";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_ServerEmpty => "Err_ServerEmpty";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_ServerIncorrect => "Err_ServerIncorrect";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Msg_PasswordComplexity => "Msg_PasswordComplexity";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDAuthorizationPage_CodeHint => "RDAuthorizationPage_CodeHint";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_CodeTitle => "Localization_CodeTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDAuthorizationPage_NewTitle => "RDAuthorizationPage_NewTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDAuthorizationPage_RestoreTitle => "RDAuthorizationPage_RestoreTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAAdd_Caption => "EAAdd_Caption";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAImapRquiredPage_Title => "EAImapRquiredPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_NewPasswordTitle => "Localization_NewPasswordTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_Open => "Localization_Open";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAAddPage_Description => "EAAddPage_Description";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAAddPage_Info => "EAAddPage_Info";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string NotifyIcon_RestoreTitle => "NotifyIcon_RestoreTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string NotifyIcon_CloseTitle => "NotifyIcon_CloseTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_ErrAccountNotFound => "OpenPage_ErrAccountNotFound";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_SelectEmailTitle => "OpenPage_SelectEmailTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_LinkTitle => "OpenPage_LinkTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_Title => "OpenPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_EmailDescription => "OpenPage_EmailDescription";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_RdAccountConfPasswordTitle => "OpenPage_RdAccountConfPasswordTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_RdAccountDescription => "OpenPage_RdAccountDescription";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_RdAccountNewPasswordTitle => "OpenPage_RdAccountNewPasswordTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_RdAccountPasswordTitle => "OpenPage_RdAccountPasswordTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_RdConnectionTitle => "OpenPage_RdConnectionTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_RdAdd1StepInfo => "OpenPage_RdAdd1StepInfo";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_RdAdd1StepTitle => "OpenPage_RdAdd1StepTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_RdAdd2StepInfo => "OpenPage_RdAdd2StepInfo";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_RdAdd2StepTitle => "OpenPage_RdAdd2StepTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_ErrorTitle => "ShowPage_ErrorTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_Title => "ShowPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_INITIALIZATION => "Process_INITIALIZATION";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CRYPTO_CHANNEL_STARTING => "Process_CRYPTO_CHANNEL_STARTING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_DOWNLOADING_EMBEDDED => "Process_DOWNLOADING_EMBEDDED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_DOWNLOADING_EMBEDDED_WITH_RATE => "Process_DOWNLOADING_EMBEDDED_WITH_RATE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_DOWNLOADING_WITH_RATE => "Process_DOWNLOADING_WITH_RATE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EA_ADDING => "Process_EA_ADDING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EA_CONNECTING => "Process_EA_CONNECTING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EA_UPDATING_RDACCOUNTS => "Process_EA_UPDATING_RDACCOUNTS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EA_REMOVING => "Process_EA_REMOVING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EA_SETUP_CREDENTIALS => "Process_EA_SETUP_CREDENTIALS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EA_SETUP_IMAP => "Process_EA_SETUP_IMAP";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EA_SETUP_SETTINGS => "Process_EA_SETUP_SETTINGS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_INITIALIZING => "Process_INITIALIZING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_LOGIN_STARTING => "Process_LOGIN_STARTING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RD_ADDING => "Process_RD_ADDING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RD_AUTHORIZATION => "Process_RD_AUTHORIZATION";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RD_CHANGING_PASSWORD => "Process_RD_CHANGING_PASSWORD";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RD_CHECKING_CODE => "Process_RD_CHECKING_CODE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RD_CHECKING_PASSWORD => "Process_RD_CHECKING_PASSWORD";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RD_LOGGING_OUT => "Process_RD_LOGGING_OUT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RD_REMOVING => "Process_RD_REMOVING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RD_RESTORING_PASSWORD => "Process_RD_RESTORING_PASSWORD";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RD_SETTING_PASSWORD => "Process_RD_SETTING_PASSWORD";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_START => "Process_START";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_START_AUTH_CHECK => "Process_START_AUTH_CHECK";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_START_AUTH_RESTORE => "Process_START_AUTH_RESTORE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHKP_BLOCK => "Process_CHKP_BLOCK";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHKP_CHECK => "Process_CHKP_CHECK";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CNGP_CHECK => "Process_CNGP_CHECK";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_REGISTRATION_STARTING => "Process_REGISTRATION_STARTING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_WAIT_APPROVE_CODE => "Process_WAIT_APPROVE_CODE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_WAIT_AUTH_CHECK => "Process_WAIT_AUTH_CHECK";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_WAIT_AUTH_SET => "Process_WAIT_AUTH_SET";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CACHED => "Process_CACHED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_DOWNLOADING => "Process_DOWNLOADING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_FOR_ACCESS_RIGHTS => "Process_CHECKING_FOR_ACCESS_RIGHTS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EMAILS_GETTING_HEADER => "Process_EMAILS_GETTING_HEADER";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EMAILS_SEARCH_BY_LINK => "Process_EMAILS_SEARCH_BY_LINK";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EXTRACTED => "Process_EXTRACTED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EXTRACTING => "Process_EXTRACTING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_NOT_DOWNLOADED => "Process_NOT_DOWNLOADED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_Download => "Localization_Download";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_USER_CANCELED => "Process_ES_USER_CANCELED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_USER_ANTIBRUTEFORCE_CHECK_NOT_ALLOWED => "Process_ES_USER_ANTIBRUTEFORCE_CHECK_NOT_ALLOWED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_APRC_CHECK => "Process_APRC_CHECK";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_CONNECTION_SETTINGS_IMAP => "Process_CHECKING_CONNECTION_SETTINGS_IMAP";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SEARCH_CONNECTION_SETTINGS => "Process_SEARCH_CONNECTION_SETTINGS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_START_APPROVE_CODE => "Process_START_APPROVE_CODE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_START_AUTH_SET => "Process_START_AUTH_SET";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_STORING => "Process_STORING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SEARCH_RD_SERVICES => "Process_SEARCH_RD_SERVICES";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_TempFileRequest => "Localization_TempFileRequest";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_APRC_BLOCK => "Process_APRC_BLOCK";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CANCELLING => "Process_CANCELLING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CONNECTING => "Process_CONNECTING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EMAILS_GETTING_ACCOUNT_FOLDERS => "Process_EMAILS_GETTING_ACCOUNT_FOLDERS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ENTER_FAIL => "Process_ENTER_FAIL";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_TEMPORARY_UNAVAILABLE => "Process_ES_TEMPORARY_UNAVAILABLE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_USER_DEVICE_BLOCKED => "Process_ES_USER_DEVICE_BLOCKED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_VERSION_NOT_SUPPORTED => "Process_ES_VERSION_NOT_SUPPORTED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_SERVICE_NOT_FOUND => "Process_ES_SERVICE_NOT_FOUND";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_FAIL_BY_SERVICE => "Process_FAIL_BY_SERVICE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RST_CHECK => "Process_RST_CHECK";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SETUP_CONNECTION_STATE_HANDLER => "Process_SETUP_CONNECTION_STATE_HANDLER";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_EMAILS_PATH_CACHE_SEARCH => "Process_EMAILS_PATH_CACHE_SEARCH";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_WAIT_FOR_VALID_NAME_OR_PASSWORD => "Process_WAIT_FOR_VALID_NAME_OR_PASSWORD";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_WAIT_FOR_CONNECTION_SETTINGS_IMAP => "Process_WAIT_FOR_CONNECTION_SETTINGS_IMAP";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_WAIT_FOR_CONNECTION_SETTINGS_SMTP => "Process_WAIT_FOR_CONNECTION_SETTINGS_SMTP";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string HelpPage_Info => "HelpPage_Info";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string HelpPage_Title => "HelpPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string AppExceptionMsgCaption => "AppExceptionMsgCaption";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string AppExceptionMsgSummary => "AppExceptionMsgSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MainWindow_NewEmailButtonContent => "MainWindow_NewEmailButtonContent";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_AttachFile => "ComposeEmail_AttachFile";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_Discard => "ComposeEmail_Discard";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_PopIn => "ComposeEmail_PopIn";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_PopOut => "ComposeEmail_PopOut";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_Send => "ComposeEmail_Send";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_NewEmail => "ComposeEmail_NewEmail";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProperty_Bcc => "EmailProperty_Bcc";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProperty_Cc => "EmailProperty_Cc";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProperty_From => "EmailProperty_From";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProperty_Subject => "EmailProperty_Subject";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProperty_To => "EmailProperty_To";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_Forward => "ComposeEmail_Forward";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_Reply => "ComposeEmail_Reply";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailFontSize_Big => "ComposeEmailFontSize_Big";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailFontSize_Huge => "ComposeEmailFontSize_Huge";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailFontSize_Normal => "ComposeEmailFontSize_Normal";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailFontSize_Small => "ComposeEmailFontSize_Small";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MainStartWindow_Accounts => "MainStartWindow_Accounts";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MainStartWindow_Folders => "MainStartWindow_Folders";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SetPhoneNumberPage_Apply => "SetPhoneNumberPage_Apply";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SetPhoneNumberPage_BackToCompose => "SetPhoneNumberPage_BackToCompose";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SetPhoneNumberPage_CountryCode => "SetPhoneNumberPage_CountryCode";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SetPhoneNumberPage_PhoneNumber => "SetPhoneNumberPage_PhoneNumber";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SetPhoneNumberPage_SubTitle => "SetPhoneNumberPage_SubTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SetPhoneNumberPage_Summary => "SetPhoneNumberPage_Summary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SetPhoneNumberPage_Title => "SetPhoneNumberPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_SMTPPortTitle => "EAEditPage_SMTPPortTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_SMTPServerTitle => "EAEditPage_SMTPServerTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_SMTPSettingsTitle => "EAEditPage_SMTPSettingsTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgAttachAddFailCaption => "MsgAttachAddFailCaption";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgAttachAddFailSummary => "MsgAttachAddFailSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FailLoadingData => "ComposeCompleteFail_FailLoadingData";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_UndefinedError => "ComposeCompleteFail_FAIL_UndefinedError";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_EMAIL_SENDER_DISCONNECTED => "ComposeCompleteFail_EMAIL_SENDER_DISCONNECTED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_EmptyRecipients => "ComposeCompleteFail_EmptyRecipients";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeProgress_Comleting => "ComposeProgress_Comleting";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeProgress_LoadingAttachments => "ComposeProgress_LoadingAttachments";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeProgress_LoadingBody => "ComposeProgress_LoadingBody";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeProgress_PrepareLoading => "ComposeProgress_PrepareLoading";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeProgress_PrepareUploading => "ComposeProgress_PrepareUploading";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeProgress_ResolvingRecipients => "ComposeProgress_ResolvingRecipients";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeProgress_SettingPhoneNumbers => "ComposeProgress_SettingPhoneNumbers";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeProgress_WaitSMTPConnection => "ComposeProgress_WaitSMTPConnection";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgComposing_WillBeCanceledCaption => "MsgComposing_WillBeCanceledCaption";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgComposing_WillBeCanceledSummary => "MsgComposing_WillBeCanceledSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgComposing_WillBeRemovedCaption => "MsgComposing_WillBeRemovedCaption";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgComposing_WillBeRemovedSummary => "MsgComposing_WillBeRemovedSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeProgress_Sending => "ComposeProgress_Sending";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_CancelSending => "ComposeEmail_CancelSending";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeAttachmentProcess_CACHING => "ComposeAttachmentProcess_CACHING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeAttachmentProcess_CANCELLED => "ComposeAttachmentProcess_CANCELLED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeAttachmentProcess_CANCELLING => "ComposeAttachmentProcess_CANCELLING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeAttachmentProcess_FAIL => "ComposeAttachmentProcess_FAIL";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeAttachmentProcess_STARTING => "ComposeAttachmentProcess_STARTING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeAttachmentProcess_UPLOADED => "ComposeAttachmentProcess_UPLOADED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeAttachmentProcess_UPLOADING => "ComposeAttachmentProcess_UPLOADING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeSetPhoneFail_CountryCodeNotSupported => "ComposeSetPhoneFail_CountryCodeNotSupported";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeSetPhoneFail_PhoneNumberInvalid => "ComposeSetPhoneFail_PhoneNumberInvalid";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_Forward => "ShowPage_Forward";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_Reply => "ShowPage_Reply";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_ReplyAll => "ShowPage_ReplyAll";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_ClientNotAuthorized => "ComposeCompleteFail_ClientNotAuthorized";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FailRetrieveRecipients_Not_Resolved => "ComposeCompleteFail_FailRetrieveRecipients_Not_Resolved";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgComposing_FailAddRecipientCaption => "MsgComposing_FailAddRecipientCaption";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailUserCheckFail_UnknownInternalUser => "ComposeEmailUserCheckFail_UnknownInternalUser";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailUserCheckFail_AnErrorHasOccured => "ComposeEmailUserCheckFail_AnErrorHasOccured";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailUserCheckFail_DissalowAsExternalUser => "ComposeEmailUserCheckFail_DissalowAsExternalUser";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailUserCheckFail_EmailInvalid => "ComposeEmailUserCheckFail_EmailInvalid";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailUserCheckFail_Phone_number_required => "ComposeEmailUserCheckFail_Phone_number_required";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailUserCheckFail_ServiceTemporaryNotValid => "ComposeEmailUserCheckFail_ServiceTemporaryNotValid";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailPageSwitcher_Title => "ComposeEmailPageSwitcher_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposEmailSwitcherPage_Discard => "ComposEmailSwitcherPage_Discard";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailPageSwitcher_SubTitle => "ComposeEmailPageSwitcher_SubTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_EMAIL_SENDER_CONNECT_FAIL => "ComposeCompleteFail_EMAIL_SENDER_CONNECT_FAIL";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmptySubject => "ShowPage_EmptySubject";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_BY_SERVICE_TEMPORARY_INVALID => "ComposeCompleteFail_FAIL_BY_SERVICE_TEMPORARY_INVALID";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EASMTPRquiredPage_Title => "EASMTPRquiredPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_BY_READ_ONLY_MODE => "ComposeCompleteFail_FAIL_BY_READ_ONLY_MODE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_BY_SERVICE_RESOURCE_NOT_FOUND => "ComposeCompleteFail_FAIL_BY_SERVICE_RESOURCE_NOT_FOUND";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_SRC_FILE_INACCESSIBLE => "ComposeCompleteFail_FAIL_SRC_FILE_INACCESSIBLE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_TO_CREATE_LOCAL_RESOURCE => "ComposeCompleteFail_FAIL_TO_CREATE_LOCAL_RESOURCE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_TO_CREATE_SERVER_RESOURCE => "ComposeCompleteFail_FAIL_TO_CREATE_SERVER_RESOURCE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_TOO_BIG_HTML => "ComposeCompleteFail_FAIL_TOO_BIG_HTML";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_CONNECTION_SETTINGS_SMTP => "Process_CHECKING_CONNECTION_SETTINGS_SMTP";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_NAME_PASSWORD => "Process_CHECKING_NAME_PASSWORD";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_UnlockButton => "OpenPage_UnlockButton";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_UnlockSummary => "OpenPage_UnlockSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_FAIL_CONNECT => "Process_FAIL_CONNECT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_FAIL_PASSWORD_OR_LOGIN => "Process_FAIL_PASSWORD_OR_LOGIN";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_FAIL_BY_SERVICE_RESOURCE_NOT_FOUND => "ShowPage_FAIL_BY_SERVICE_RESOURCE_NOT_FOUND";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_FAIL_BY_SERVICE_RESOURCE_RECALLED_BY_OWNER => "ShowPage_FAIL_BY_SERVICE_RESOURCE_RECALLED_BY_OWNER";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_FAIL_BY_SERVICE_SENDER_MISMATCH => "ShowPage_FAIL_BY_SERVICE_SENDER_MISMATCH";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_FAIL_BY_SERVICE_TEMPORARY_INVALID => "ShowPage_FAIL_BY_SERVICE_TEMPORARY_INVALID";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_FAIL_LINK_NOT_FOUND_IN_EMAIL_ACCOUNT => "ShowPage_FAIL_LINK_NOT_FOUND_IN_EMAIL_ACCOUNT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_FAIL_TO_CREATE_LOCAL_RESOURCE => "ShowPage_FAIL_TO_CREATE_LOCAL_RESOURCE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_FAIL_UndefinedError => "ShowPage_FAIL_UndefinedError";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_FAIL_BY_RESOURCE_STATUS => "ShowPage_FAIL_BY_RESOURCE_STATUS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_USER_NOT_FOUND => "Process_ES_USER_NOT_FOUND";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_NAME_INVALID => "Process_ES_NAME_INVALID";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_USER_BLOCKED => "Process_ES_USER_BLOCKED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_USER_COUNTRY_CODE_NOT_SUPPORTED => "Process_ES_USER_COUNTRY_CODE_NOT_SUPPORTED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_USER_DEVICES_LIMIT_REACHED => "Process_ES_USER_DEVICES_LIMIT_REACHED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_USER_DEVICE_INVALID => "Process_ES_USER_DEVICE_INVALID";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_USER_PHONE_NUMBER_INVALID => "Process_ES_USER_PHONE_NUMBER_INVALID";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RST_BLOCK => "Process_RST_BLOCK";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RST_COUNTRY_NOT_SUPPORTED => "Process_RST_COUNTRY_NOT_SUPPORTED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RST_PHONE_NUMBER => "Process_RST_PHONE_NUMBER";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SETP_NOT_ALLOWED => "Process_SETP_NOT_ALLOWED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SETP_TIMEOUT => "Process_SETP_TIMEOUT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SS_BLOCKED => "Process_SS_BLOCKED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SS_ENTERING_LIMIT_REACHED => "Process_SS_ENTERING_LIMIT_REACHED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SS_NOT_FOUND => "Process_SS_NOT_FOUND";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SS_PAYMENT_REQUIRED => "Process_SS_PAYMENT_REQUIRED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SS_VERSION_NOT_SUPPORTED => "Process_SS_VERSION_NOT_SUPPORTED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CONNECT_FAIL => "Process_CONNECT_FAIL";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_BY_PROCESSING_DOWNLOADING_IMAGE => "ComposeCompleteFail_FAIL_BY_PROCESSING_DOWNLOADING_IMAGE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_TOO_BIG_IMAGE => "ComposeCompleteFail_FAIL_TOO_BIG_IMAGE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_UNSUPPORTED_IMAGE_FORMAT => "ComposeCompleteFail_FAIL_UNSUPPORTED_IMAGE_FORMAT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_AccessPageTitle => "ComposeEmail_AccessPageTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_EmailOptions => "ComposeEmail_EmailOptions";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmail_RecallPageTitle => "ComposeEmail_RecallPageTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_AccessSummary => "ComposePage_AccessSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_CopyPrint => "ComposePage_CopyPrint";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_RecallSummary => "ComposePage_RecallSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_RecallTab_Date => "ComposePage_RecallTab_Date";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_RecallTab_Time => "ComposePage_RecallTab_Time";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_RecallTab_UseScheduleRecall => "ComposePage_RecallTab_UseScheduleRecall";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_SetRecallDate => "ComposePage_SetRecallDate";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_MailOptions => "ShowPage_MailOptions";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_RECALL_DATETIME_NOT_SET => "ComposeCompleteFail_FAIL_RECALL_DATETIME_NOT_SET";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_RecallFail_FAIL_PARSE => "ComposePage_RecallFail_FAIL_PARSE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_RecallFail_INVALID_TIME => "ComposePage_RecallFail_INVALID_TIME";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_RestrictionsSummary => "ShowPage_RestrictionsSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHKP_OBSOLETE => "Process_CHKP_OBSOLETE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_RD_OBSOLETE => "Process_RD_OBSOLETE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_SaveAs => "ShowPage_SaveAs";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Msg_TempFileWindowMessageOpenAnyWay => "Msg_TempFileWindowMessageOpenAnyWay";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Msg_TempFileWindowMessageSummary => "Msg_TempFileWindowMessageSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Msg_TempFileWindowMessageTitle => "Msg_TempFileWindowMessageTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_RecallDenyCopyPrint => "ComposePage_RecallDenyCopyPrint";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_RecallDenyForward => "ComposePage_RecallDenyForward";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposePage_RecallDenyReply => "ComposePage_RecallDenyReply";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_ADD_ATTACH_WITHOUT_COPY_RESTRICTION => "ComposeCompleteFail_FAIL_ADD_ATTACH_WITHOUT_COPY_RESTRICTION";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgComposing_UnableSetAllowCopyDueToAttachments => "MsgComposing_UnableSetAllowCopyDueToAttachments";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_RestrictionsCopyPrint => "ShowPage_RestrictionsCopyPrint";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_RestrictionsForward => "ShowPage_RestrictionsForward";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_RestrictionsNothing => "ShowPage_RestrictionsNothing";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_RestrictionsReply => "ShowPage_RestrictionsReply";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_AutoDownloadLimitationSummary => "SettingsPage_AutoDownloadLimitationSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_AutoDownloadLimitationTitle => "SettingsPage_AutoDownloadLimitationTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_SaveSettings => "SettingsPage_SaveSettings";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_AutoDownloadLimitationItemsContent => "SettingsPage_AutoDownloadLimitationItemsContent";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_SupportMailAddress => "SettingsPage_SupportMailAddress";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_SupportSummary => "SettingsPage_SupportSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_SupportTicketSummary => "SettingsPage_SupportTicketSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_SupportTicketURI => "SettingsPage_SupportTicketURI";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_SupportTitle => "SettingsPage_SupportTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_FAIL_BY_SERVICE_HAS_NO_RIGHTS => "ShowPage_FAIL_BY_SERVICE_HAS_NO_RIGHTS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ValidationFail_PORT_EMPTY => "ValidationFail_PORT_EMPTY";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ValidationFail_PORT_INVALID => "ValidationFail_PORT_INVALID";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_TOO_BIG_HTML_ON_PASTE => "ComposeCompleteFail_FAIL_TOO_BIG_HTML_ON_PASTE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgAppUpdateRequiredSummary => "MsgAppUpdateRequiredSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgAppUpdateRequiredTitle => "MsgAppUpdateRequiredTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgAppUpdateRequired_CloseApp => "MsgAppUpdateRequired_CloseApp";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgAppUpdateRequired_OpenWebsite => "MsgAppUpdateRequired_OpenWebsite";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Link_AppWebsiteDownloads => "Link_AppWebsiteDownloads";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_UpdateSummary => "SettingsPage_UpdateSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_UpdateTitle => "SettingsPage_UpdateTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Msg_NoButton => "Msg_NoButton";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Msg_YesButton => "Msg_YesButton";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_UpdateOpenWebsite => "SettingsPage_UpdateOpenWebsite";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_RecallButton => "ShowPage_RecallButton";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_RecallStateRecalled => "ShowPage_RecallStateRecalled";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_RecallStateRecalling => "ShowPage_RecallStateRecalling";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_RecallSummary => "ShowPage_RecallSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_ScheduledRecallInfo => "ShowPage_ScheduledRecallInfo";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_RecallPageTitle => "ShowPage_RecallPageTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_RecallStateRecallingFail => "ShowPage_RecallStateRecallingFail";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_Update_VersionInfo => "SettingsPage_Update_VersionInfo";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgRecallApproveCaption => "MsgRecallApproveCaption";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgRecallApproveSummary => "MsgRecallApproveSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_Preview => "ShowPage_Preview";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ViewerWindow_PreviewNotAvailableSummary => "ViewerWindow_PreviewNotAvailableSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ViewerWindow_PreviewNotAvailableTitle => "ViewerWindow_PreviewNotAvailableTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ViewerWindow_Title => "ViewerWindow_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageTitle => "ShowPage_EmailTrackingPageTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageItemStatusDelivered => "ShowPage_EmailTrackingPageItemStatusDelivered";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageItemStatusSeen => "ShowPage_EmailTrackingPageItemStatusSeen";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageLoadAll => "ShowPage_EmailTrackingPageLoadAll";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageLoadMore => "ShowPage_EmailTrackingPageLoadMore";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageRetry => "ShowPage_EmailTrackingPageRetry";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageStatusDownloading => "ShowPage_EmailTrackingPageStatusDownloading";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageStatusDownloadingFail => "ShowPage_EmailTrackingPageStatusDownloadingFail";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageTimeline => "ShowPage_EmailTrackingPageTimeline";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageAttachment => "ShowPage_EmailTrackingPageAttachment";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageEmailContent => "ShowPage_EmailTrackingPageEmailContent";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageItemStatusSent => "ShowPage_EmailTrackingPageItemStatusSent";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageItemStatusDownloaded => "ShowPage_EmailTrackingPageItemStatusDownloaded";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageBack => "ShowPage_EmailTrackingPageBack";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageShowTimeline => "ShowPage_EmailTrackingPageShowTimeline";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_ServiceNameEmpty => "Err_ServiceNameEmpty";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageDeniedRequests => "ShowPage_EmailTrackingPageDeniedRequests";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageRecipients => "ShowPage_EmailTrackingPageRecipients";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_AddRdAccount => "EAEditPage_AddRdAccount";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_BY_SET_DELAY_RECALL => "ComposeCompleteFail_FAIL_BY_SET_DELAY_RECALL";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgReadonlyModeOnComposeCaption => "MsgReadonlyModeOnComposeCaption";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgReadonlyModeOnComposeSummary => "MsgReadonlyModeOnComposeSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_ReadonlyMode => "EAEditPage_ReadonlyMode";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_UnregisteredState => "EAEditPage_UnregisteredState";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeEmailPageSwitcher_ReadOnlyError => "ComposeEmailPageSwitcher_ReadOnlyError";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_DB_STORING => "Err_FAIL_DB_STORING";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_IMAP_BY_SERVICE => "Err_FAIL_IMAP_BY_SERVICE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_IMAP_CONNECT => "Err_FAIL_IMAP_CONNECT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_IMAP_PASSWORD => "Err_FAIL_IMAP_PASSWORD";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_IMAP_SETTINGS_INVALID => "Err_FAIL_IMAP_SETTINGS_INVALID";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_IMAP_UNKNOWN => "Err_FAIL_IMAP_UNKNOWN";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_PASSWORD_INVALID => "Err_FAIL_PASSWORD_INVALID";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_SMTP_BY_SERVICE => "Err_FAIL_SMTP_BY_SERVICE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_SMTP_CONNECT => "Err_FAIL_SMTP_CONNECT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_SMTP_PASSWORD => "Err_FAIL_SMTP_PASSWORD";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_SMTP_SETTINGS_INVALID => "Err_FAIL_SMTP_SETTINGS_INVALID";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_SMTP_UNKNOWN => "Err_FAIL_SMTP_UNKNOWN";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_CONNECTION_SETTINGS_IMAP_PROCESS => "Process_CHECKING_CONNECTION_SETTINGS_IMAP_PROCESS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_CONNECTION_SETTINGS_IMAP_START => "Process_CHECKING_CONNECTION_SETTINGS_IMAP_START";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_CONNECTION_SETTINGS_SMTP_PROCESS => "Process_CHECKING_CONNECTION_SETTINGS_SMTP_PROCESS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_CONNECTION_SETTINGS_SMTP_START => "Process_CHECKING_CONNECTION_SETTINGS_SMTP_START";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SETUP_SETTINGS_PROCESS => "Process_SETUP_SETTINGS_PROCESS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_SETUP_SETTINGS_START => "Process_SETUP_SETTINGS_START";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAAddPage_HelpLink => "EAAddPage_HelpLink";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAAddPage_HelpLinkLabel => "EAAddPage_HelpLinkLabel";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_PasswordNotSatisfySecureCriteria => "Err_PasswordNotSatisfySecureCriteria";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_AnErrorHasOccured => "Localization_AnErrorHasOccured";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_CrashReporterTitle => "SettingsPage_CrashReporterTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_GenerateCrashReporter => "SettingsPage_GenerateCrashReporter";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_SendCrashAutomatically => "SettingsPage_SendCrashAutomatically";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Msg_CrashReporterWindowSummary => "Msg_CrashReporterWindowSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Msg_CrashReporterWindowTitle => "Msg_CrashReporterWindowTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ShowPage_EmailTrackingPageTimeLineTitle => "ShowPage_EmailTrackingPageTimeLineTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_BioSummary => "SettingsPage_BioSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_BioTitle => "SettingsPage_BioTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_BioDisabled => "SettingsPage_BioDisabled";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_BioFailConnect => "SettingsPage_BioFailConnect";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_BioNoEnrollments => "SettingsPage_BioNoEnrollments";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_BioNoSensors => "SettingsPage_BioNoSensors";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_PortTitle => "EAEditPage_PortTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_ProtectionTitle => "EAEditPage_ProtectionTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_ServerTitle => "EAEditPage_ServerTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_PickEmailTitle => "OpenPage_PickEmailTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_OpenSettings => "OpenPage_OpenSettings";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_IMAP_SSL_Options => "EAEditPage_IMAP_SSL_Options";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_SMTP_SSL_Options => "EAEditPage_SMTP_SSL_Options";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string AddEmailPage_ShowAdvancedSettings => "AddEmailPage_ShowAdvancedSettings";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_AuthorizationMethod => "EAEditPage_AuthorizationMethod";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_DomainName => "EAEditPage_DomainName";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_ImapUseDomainName => "EAEditPage_ImapUseDomainName";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_SmtpAuthTypeAnonymous => "EAEditPage_SmtpAuthTypeAnonymous";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_SmtpAuthTypeUseDomainName => "EAEditPage_SmtpAuthTypeUseDomainName";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_SmtpAuthTypeUseImapData => "EAEditPage_SmtpAuthTypeUseImapData";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_DomainNameEmpty => "Err_DomainNameEmpty";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string AppLockedPage_EnterPasswordSummary => "AppLockedPage_EnterPasswordSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string AppLockedPage_FingerPrintDescription => "AppLockedPage_FingerPrintDescription";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string AppLockedPage_Title => "AppLockedPage_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string AppLockedPage_UnlockButton => "AppLockedPage_UnlockButton";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_LICENSE_LIMIT_REACHED => "Process_ES_LICENSE_LIMIT_REACHED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_SERVICE_BLOCKED => "Process_ES_SERVICE_BLOCKED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_SERVICE_OBSOLETE => "Process_ES_SERVICE_OBSOLETE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_SERVICE_READ_ONLY_MODE => "Process_ES_SERVICE_READ_ONLY_MODE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_ES_USER_GENERATE_KEY_CLIENT => "Process_ES_USER_GENERATE_KEY_CLIENT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string AppLockedPage_EnterOnlyPasswordSummary => "AppLockedPage_EnterOnlyPasswordSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_WINBIO_FP_MERGE_FAILURE => "Err_WINBIO_FP_MERGE_FAILURE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_WINBIO_FP_POOR_QUALITY => "Err_WINBIO_FP_POOR_QUALITY";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_WINBIO_FP_TOO_FAST => "Err_WINBIO_FP_TOO_FAST";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_WINBIO_FP_TOO_HIGH => "Err_WINBIO_FP_TOO_HIGH";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_WINBIO_FP_TOO_LEFT => "Err_WINBIO_FP_TOO_LEFT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_WINBIO_FP_TOO_LOW => "Err_WINBIO_FP_TOO_LOW";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_WINBIO_FP_TOO_RIGHT => "Err_WINBIO_FP_TOO_RIGHT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_WINBIO_FP_TOO_SHORT => "Err_WINBIO_FP_TOO_SHORT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_WINBIO_FP_TOO_SKEWED => "Err_WINBIO_FP_TOO_SKEWED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_WINBIO_FP_TOO_SLOW => "Err_WINBIO_FP_TOO_SLOW";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ES_USER_PHONE_NUMBER_FIXED_LINE => "ES_USER_PHONE_NUMBER_FIXED_LINE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RST_FIXED_LINE => "RST_FIXED_LINE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string CEFEditor_AddToDictionary => "CEFEditor_AddToDictionary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string CEFEditor_Copy => "CEFEditor_Copy";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string CEFEditor_Cut => "CEFEditor_Cut";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string CEFEditor_Paste => "CEFEditor_Paste";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string CEFEditor_PasteAsPlainText => "CEFEditor_PasteAsPlainText";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string CEFEditor_Redo => "CEFEditor_Redo";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string CEFEditor_SelectAll => "CEFEditor_SelectAll";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string CEFEditor_Undo => "CEFEditor_Undo";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProvider_Exchange => "EmailProvider_Exchange";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProvider_Gmail => "EmailProvider_Gmail";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProvider_IMAP_SMTP => "EmailProvider_IMAP_SMTP";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProvider_Office => "EmailProvider_Office";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProvider_Outlook => "EmailProvider_Outlook";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProvider_POP3_SMTP => "EmailProvider_POP3_SMTP";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Msg_CrashReporterWindowSend => "Msg_CrashReporterWindowSend";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDAuthorizationPage_AccountAlreadyAdded => "RDAuthorizationPage_AccountAlreadyAdded";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAAddPage_ThisEmailAccountAlreadyAdded => "EAAddPage_ThisEmailAccountAlreadyAdded";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDAddPage_ServiceNameIncorrect => "RDAddPage_ServiceNameIncorrect";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailAuthWindowTitle => "EmailAuthWindowTitle";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_ConnectionType => "EAEditPage_ConnectionType";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailPermissionWindow_SendPermission => "EmailPermissionWindow_SendPermission";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailPermissionWindow_SendPermissionSummary => "EmailPermissionWindow_SendPermissionSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailPermissionWindow_Summary => "EmailPermissionWindow_Summary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailPermissionWindow_Title => "EmailPermissionWindow_Title";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailPermissionWindow_ViewContacts => "EmailPermissionWindow_ViewContacts";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailPermissionWindow_ViewContactsSummary => "EmailPermissionWindow_ViewContactsSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailPermissionWindow_ViewModifyPermission => "EmailPermissionWindow_ViewModifyPermission";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailPermissionWindow_ViewModifyPermissionSummary => "EmailPermissionWindow_ViewModifyPermissionSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgEmailNotAdded_CannotAddEmail => "MsgEmailNotAdded_CannotAddEmail";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgEmailNotAdded_Caption => "MsgEmailNotAdded_Caption";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string MsgEmailNotAdded_NotProvidedPermissions => "MsgEmailNotAdded_NotProvidedPermissions";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_PREPARING_EMAIL_PERMISSION_REQUEST => "Process_PREPARING_EMAIL_PERMISSION_REQUEST";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_AUTH_FAIL_BY_CONNECTION_ERROR => "Err_AUTH_FAIL_BY_CONNECTION_ERROR";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_AUTH_FAIL_BY_EMAIL_MISMATCH => "Err_AUTH_FAIL_BY_EMAIL_MISMATCH";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_AUTH_FAIL_BY_INVALID_CONFIG => "Err_AUTH_FAIL_BY_INVALID_CONFIG";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_AUTH_FAIL_BY_INVALID_CREDENTIALS => "Err_AUTH_FAIL_BY_INVALID_CREDENTIALS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_AUTH_FAIL_BY_INVALID_SCOPE => "Err_AUTH_FAIL_BY_INVALID_SCOPE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_AUTH_FAIL_BY_IRRELEVANT_STATE => "Err_AUTH_FAIL_BY_IRRELEVANT_STATE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_AUTH_FAIL_BY_SERVICE => "Err_AUTH_FAIL_BY_SERVICE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_AUTH_FAIL_BY_SERVICE_LOGIN_DENIED => "Err_AUTH_FAIL_BY_SERVICE_LOGIN_DENIED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_AUTH_FAIL_BY_TIMEOUT => "Err_AUTH_FAIL_BY_TIMEOUT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_AUTH_FAIL_BY_USER_CANCEL => "Err_AUTH_FAIL_BY_USER_CANCEL";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_AUTH_FAIL_BY_WRONG_HOST => "Err_AUTH_FAIL_BY_WRONG_HOST";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_USER_AUTH_TOKEN => "Process_CHECKING_USER_AUTH_TOKEN";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CONNECTING_OAUTH2_SERVICE => "Process_CONNECTING_OAUTH2_SERVICE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_OAUTH_CANCELLED => "ComposeCompleteFail_FAIL_OAUTH_CANCELLED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailProvider_MS_Graph => "EmailProvider_MS_Graph";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_CannotAddEmail => "Err_CannotAddEmail";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_CannotReadEmail => "Err_CannotReadEmail";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_CannotSendEmail => "Err_CannotSendEmail";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string OpenPage_FAIL_OAUTH_CANCELLED => "OpenPage_FAIL_OAUTH_CANCELLED";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_FAIL_BY_SERVICE_PHONE_NUMBER_FIXED_LINE => "ComposeCompleteFail_FAIL_BY_SERVICE_PHONE_NUMBER_FIXED_LINE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_REDIRECT_URL_WITH_TOKEN => "Process_CHECKING_REDIRECT_URL_WITH_TOKEN";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EAEditPage_EWSEmailServerAddress => "EAEditPage_EWSEmailServerAddress";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Localization_Email__Server => "Localization_Email__Server";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailPermissionWindow_ViewPermission => "EmailPermissionWindow_ViewPermission";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string EmailPermissionWindow_ViewPermissionSummary => "EmailPermissionWindow_ViewPermissionSummary";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string ComposeCompleteFail_EMAIL_SENDER_FAIL_BY_PERMISSION => "ComposeCompleteFail_EMAIL_SENDER_FAIL_BY_PERMISSION";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_ProvideEWSUrl => "Err_ProvideEWSUrl";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_EWS_BY_SERVICE => "Err_FAIL_EWS_BY_SERVICE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_EWS_CONNECT => "Err_FAIL_EWS_CONNECT";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_EWS_LOGIN_INVALID => "Err_FAIL_EWS_LOGIN_INVALID";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_EWS_LOGIN_OR_PASSWORD => "Err_FAIL_EWS_LOGIN_OR_PASSWORD";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_EWS_UNKNOWN => "Err_FAIL_EWS_UNKNOWN";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_FAIL_EWS_URL_INALIVD => "Err_FAIL_EWS_URL_INALIVD";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_EWS_URL => "Process_CHECKING_EWS_URL";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_EWS_URL_PROCESS => "Process_CHECKING_EWS_URL_PROCESS";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_CHECKING_EWS_URL_START => "Process_CHECKING_EWS_URL_START";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string SettingsPage_BioRemoteSession => "SettingsPage_BioRemoteSession";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_INITIALIZING_OFFICE => "Process_INITIALIZING_OFFICE";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_NextDependeciesAreMissed => "Err_NextDependeciesAreMissed";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Err_WINBIO_RejectDetailUnknown => "Err_WINBIO_RejectDetailUnknown";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string RDAuthorizationPage_ResendCode => "RDAuthorizationPage_ResendCode";

        /// <summary>
        /// Keys of dictionary of localized strings
        /// </summary>
        public static string Process_START_APPROVE_CODE_RESEND_REQ => "Process_START_APPROVE_CODE_RESEND_REQ";
    }
}
