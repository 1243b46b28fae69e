/*
 * Supplies fixed identifier strings, one per desktop window, control or command, through a single
 * static class. Each public property returns the private prefix "UIA" joined to a literal suffix.
 * There is no mutable state and no call order, so any property can be read at any time and always
 * yields the same text. Most suffixes repeat the property name. A few differ, so the returned
 * value is not always the prefix plus the name.
 */
namespace DesktopApp.Properties
{
    /// <summary>
    /// The class is static, so it cannot be instantiated and is used only through its members.
    /// Because the values are plain strings built from a constant and a literal, renaming a
    /// property changes nothing at runtime. Editing a suffix changes the identifier that anything
    /// matching on it sees. Watch the properties whose suffix differs from their name. MainWindow
    /// and SplashWindow insert an extra word, Remove returns "UIARemoveRd", and AttachFile returns
    /// "UIAComposePage_InsertAttachButton". The AutoDownloadLimit_ properties drop their leading
    /// part: AutoDownloadLimit_100_MB returns "UIA100MB".
    /// </summary>
    public static class UIA
    {
        /// <summary>
        /// Internal and readonly, holding string.Empty. Unlike every property, it carries no
        /// prefix, so it gives an identifier that is blank rather than "UIA".
        /// </summary>
        internal static readonly string EMPTY = string.Empty;
        /// <summary>
        /// Shared by every property getter. Changing it changes all returned values at once, for
        /// example Minimize would stop returning "UIAMinimize".
        /// </summary>
        private const string PREFIX = "UIA";

        /// <summary>
        /// Window caption commands. Each returns the prefix plus the name, so Close yields
        /// "UIAClose" and MaximizeOrRestore yields "UIAMaximizeOrRestore".
        /// </summary>
        public static string Minimize { get { return UIA.PREFIX + "Minimize"; } }
        public static string MaximizeOrRestore { get { return UIA.PREFIX + "MaximizeOrRestore"; } }
        public static string Close { get { return UIA.PREFIX + "Close"; } }


        /// <summary>
        /// The suffix puts an extra word in front of "MainWindow", so the value is longer than
        /// "UIAMainWindow". Code that expects the prefix plus the property name will not match it,
        /// and the same holds for SplashWindow below.
        /// </summary>
        public static string MainWindow { get { return UIA.PREFIX + "PridetiaMainWindow"; } }
        public static string SplashWindow { get { return UIA.PREFIX + "PridetiaSplashWindow"; } }
        /// <summary>
        /// Email sign-in window and its browser have separate identifiers, "UIAEmailAuthWindow" and
        /// "UIAEmailAuthBrowser", so each can be told apart.
        /// </summary>
        public static string EmailAuthWindow { get { return UIA.PREFIX + "EmailAuthWindow"; } }
        public static string EmailAuthBrowser { get { return UIA.PREFIX + "EmailAuthBrowser"; } }
        public static string FilePreviewWindow { get { return UIA.PREFIX + "FilePreviewWindow"; } }


        /// <summary>
        /// Single identifier for the folder storage element, returning "UIAFolderStorage".
        /// </summary>
        public static string FolderStorage { get { return UIA.PREFIX + "FolderStorage"; } }

        /// <summary>
        /// Navigation commands: Back yields "UIABack" and ToggleMenu yields "UIAToggleMenu".
        /// </summary>
        public static string Back { get { return UIA.PREFIX + "Back"; } }
        public static string ToggleMenu { get { return UIA.PREFIX + "ToggleMenu"; } }

        /// <summary>
        /// New Email application bar menu which contains new email button or
        /// maximize message button
        /// </summary>
        public static string NewEmail { get { return UIA.PREFIX + "NewEmail"; } }
        /// <summary>
        /// Top-level sections next to NewEmail, each returning the prefix plus its own name.
        /// </summary>
        public static string Accounts { get { return UIA.PREFIX + "Accounts"; } }
        public static string Folders { get { return UIA.PREFIX + "Folders"; } }
        public static string Settings { get { return UIA.PREFIX + "Settings"; } }

        /// <summary>
        /// Settings page identifiers start here and continue through the support entries below.
        /// </summary>
        public static string Culture { get { return UIA.PREFIX + "Culture"; } }
        /// <summary>
        /// Protected storage drop auth session timeout
        /// </summary>
        public static string DropAuthTimeOut { get { return UIA.PREFIX + "DropAuthTimeOut"; } }
        /// <summary>
        /// Whether use activity monitoring or not
        /// </summary>
        public static string UseExtralock { get { return UIA.PREFIX + "UseExtralock"; } }
        /// <summary>
        /// Support and crash-report commands. Each suffix matches the property name, for example
        /// GenerateCrashReport yields "UIAGenerateCrashReport".
        /// </summary>
        public static string GoToDownloadWebsite { get { return UIA.PREFIX + "GoToDownloadWebsite"; } }
        public static string AddEmail { get { return UIA.PREFIX + "AddEmail"; } }
        public static string GenerateCrashReport { get { return UIA.PREFIX + "GenerateCrashReport"; } }
        public static string SendCrashAutomatically { get { return UIA.PREFIX + "SendCrashAutomatically"; } }
        public static string SendSupportMail { get { return UIA.PREFIX + "SendSupportMail"; } }
        public static string OpenSupportSite { get { return UIA.PREFIX + "OpenSupportSite"; } }


        /// <summary>
        /// Download settings, auto download email size limit - Always download
        /// </summary>
        public static string AutoDownloadLimit_AlwaysDownload { get { return UIA.PREFIX + "AlwaysDownload"; } }

        /// <summary>
        /// Download settings, auto download email size limit - 100 MB
        /// </summary>
        public static string AutoDownloadLimit_100_MB { get { return UIA.PREFIX + "100MB"; } }

        /// <summary>
        /// Download settings, auto download email size limit - 20 MB
        /// </summary>
        public static string AutoDownloadLimit_20_MB { get { return UIA.PREFIX + "20MB"; } }

        /// <summary>
        /// Download settings, auto download email size limit - Manual download
        /// </summary>
        public static string AutoDownloadLimit_ManualDownload { get { return UIA.PREFIX + "ManualDownload"; } }
        /// <summary>
        /// Download settings, auto download email size limit - 5 MB
        /// </summary>
        public static string AutoDownloadLimit_5_MB { get { return UIA.PREFIX + "5MB"; } }

        /// <summary>
        /// Unlock main window by pin/device biometrics
        /// </summary>
        public static string Unlock { get { return UIA.PREFIX + "Unlock"; } }
        /// <summary>
        /// Displays biometric authentication status
        /// </summary>
        public static string BiometricError { get { return UIA.PREFIX + "BiometricError"; } }


        /// <summary>
        /// The summary identifier sits between the biometric entries above and the phone number
        /// inputs below.
        /// </summary>
        public static string AccountSummary { get { return UIA.PREFIX + "AccountSummary"; } }

        /// <summary>
        /// Input that is used to enter country code part of phone number
        /// </summary>
        public static string CountryCode { get { return UIA.PREFIX + "CountryCode"; } }
        /// <summary>
        /// Input that is used to enter local part of phone number
        /// </summary>
        public static string PhoneNumber { get { return UIA.PREFIX + "PhoneNumber"; } }
        /// <summary>
        /// Account commands. ChangePassword yields "UIAChangePassword", and it is distinct from the
        /// password inputs further down.
        /// </summary>
        public static string Authorize { get { return UIA.PREFIX + "Authorize"; } }
        public static string LogOut { get { return UIA.PREFIX + "LogOut"; } }
        public static string ChangePassword { get { return UIA.PREFIX + "ChangePassword"; } }
        
        /// <summary>
        /// Remove Rights Direct Account
        /// </summary>
        public static string Remove { get { return UIA.PREFIX + "RemoveRd"; } }

        /// <summary>
        /// Input that is used to enter current password
        /// </summary>
        public static string CurrentPassword { get { return UIA.PREFIX + "CurrentPassword"; } }
        /// <summary>
        /// Input that is used to enter new password
        /// </summary>
        public static string NewPassword { get { return UIA.PREFIX + "NewPassword"; } }
        /// <summary>
        /// Input that is used for new password confirmation
        /// </summary>
        public static string NewPasswordConfirmation { get { return UIA.PREFIX + "NewPasswordConfirmation"; } }
        /// <summary>
        /// Plain name-matching suffix, returning "UIAQueryButton".
        /// </summary>
        public static string QueryButton { get { return UIA.PREFIX + "QueryButton"; } }

        /// <summary>
        /// Page layout parts shared across pages: title, progress, adorner, content and navigator.
        /// </summary>
        public static string PageTitle { get { return UIA.PREFIX + "PageTitle"; } }
        public static string ProgressInfo { get { return UIA.PREFIX + "ProgressInfo"; } }
        public static string Adorner { get { return UIA.PREFIX + "Adorner"; } }
        public static string PageContent { get { return UIA.PREFIX + "PageContent"; } }
        public static string Navigator { get { return UIA.PREFIX + "Navigator"; } }

        /// <summary>
        /// Settings and account-removal confirmation commands. RemoveAccount yields
        /// "UIARemoveAccount", which differs from Remove's "UIARemoveRd".
        /// </summary>
        public static string SaveSettings { get { return UIA.PREFIX + "SaveSettings"; } }
        public static string DiscardSettings { get { return UIA.PREFIX + "DiscardSettings"; } }
        public static string RemoveAccount { get { return UIA.PREFIX + "RemoveAccount"; } }
        public static string CancelRemoveAccount { get { return UIA.PREFIX + "CancelRemoveAccount"; } }
        public static string Proceed { get { return UIA.PREFIX + "Proceed"; } }

        /// <summary>
        /// Error display identifier, returning "UIAErrorInfo".
        /// </summary>
        public static string ErrorInfo { get { return UIA.PREFIX + "ErrorInfo"; } }

        /// <summary>
        /// Email service form fields. Email yields "UIAEmail", which differs from EmailPassword and
        /// EmailContent because each suffix is longer.
        /// </summary>
        public static string Email { get { return UIA.PREFIX + "Email"; } }
        public static string Service { get { return UIA.PREFIX + "Service"; } }
        /// <summary>
        /// SMTP/IMAP server address input
        /// </summary>
        public static string Server { get { return UIA.PREFIX + "Server"; } }
        /// <summary>
        /// Connection fields of the service form, beside Server above.
        /// </summary>
        public static string Port { get { return UIA.PREFIX + "Port"; } }
        public static string ServiceType { get { return UIA.PREFIX + "ServiceType"; } }
        public static string Discard { get { return UIA.PREFIX + "Discard"; } }
        /// <summary>
        /// ExistedEmail and EmailOptions each return the prefix plus their name.
        /// </summary>
        public static string ExistedEmail { get { return UIA.PREFIX + "ExistedEmail"; } }
        public static string EmailOptions { get { return UIA.PREFIX + "EmailOptions"; } }
        public static string From { get { return UIA.PREFIX + "From"; } }
        public static string Retry { get { return UIA.PREFIX + "Retry"; } }
        /// <summary>
        /// Recall controls. Recall, RecallStatus, RecalledTime and ScheduledRecallTime each have
        /// their own suffix, so none shares a value.
        /// </summary>
        public static string Recall { get { return UIA.PREFIX + "Recall"; } }
        public static string RecallStatus { get { return UIA.PREFIX + "RecallStatus"; } }
        public static string RecalledTime { get { return UIA.PREFIX + "RecalledTime"; } }
        public static string ScheduledRecallTime { get { return UIA.PREFIX + "ScheduledRecallTime"; } }

        /// <summary>
        /// Restriction options for a sent message, ending with the command that closes the options.
        /// </summary>
        public static string Restrictions { get { return UIA.PREFIX + "Restrictions"; } }
        public static string UseScheduledRecall { get { return UIA.PREFIX + "UseScheduledRecall"; } }
        public static string ScheduledRecallDate { get { return UIA.PREFIX + "ScheduledRecallDate"; } }
        public static string SetRecallTime { get { return UIA.PREFIX + "SetRecallTime"; } }
        public static string DenyReply { get { return UIA.PREFIX + "DenyReply"; } }
        public static string DenyForward { get { return UIA.PREFIX + "DenyForward"; } }
        public static string DenyCopy { get { return UIA.PREFIX + "DenyCopy"; } }
        public static string CloseEmailOptions { get { return UIA.PREFIX + "CloseEmailOptions"; } }

        /// <summary>
        /// Tab header identifier, returning "UIATabTitle".
        /// </summary>
        public static string TabTitle { get { return UIA.PREFIX + "TabTitle"; } }
        /// <summary>
        /// Email overview pop-up timeline summary
        /// </summary>
        public static string ShowTimeLine { get { return UIA.PREFIX + "ShowTimeLine"; } }

        /// <summary>
        /// Attachment file name
        /// </summary>
        public static string FileName { get { return UIA.PREFIX + "FileName"; } }

        /// <summary>
        /// Message content and delivery details, with one identifier per delivery field.
        /// </summary>
        public static string EmailContent { get { return UIA.PREFIX + "EmailContent"; } }
        public static string DeliveryStatus { get { return UIA.PREFIX + "DeliveryStatus"; } }
        public static string DeliveryTime { get { return UIA.PREFIX + "DeliveryTime"; } }
        public static string DeliveryDownloading { get { return UIA.PREFIX + "DeliveryDownloading"; } }
        public static string DeliveryLocation { get { return UIA.PREFIX + "DeliveryLocation"; } }
        public static string Details { get { return UIA.PREFIX + "Details"; } }
        /// <summary>
        /// The three detail tabs carry a "Tab" suffix, so RecallTab ("UIARecallTab") stays apart
        /// from Recall ("UIARecall").
        /// </summary>
        public static string RecallTab { get { return UIA.PREFIX + "RecallTab"; } }
        public static string DeliveryTab { get { return UIA.PREFIX + "DeliveryTab"; } }
        public static string RestrictionsTab { get { return UIA.PREFIX + "RestrictionsTab"; } }
        public static string TimeLineRecord { get { return UIA.PREFIX + "TimeLineRecord"; } }
        public static string UserDeliveryRecord { get { return UIA.PREFIX + "UserDeliveryRecord"; } }
        /// <summary>
        /// Device and protocol identifiers. Mobile yields "UIAMobile" and SmtpSettings yields
        /// "UIASmtpSettings".
        /// </summary>
        public static string Mobile { get { return UIA.PREFIX + "Mobile"; } }
        public static string PC { get { return UIA.PREFIX + "PC"; } }
        /// <summary>
        /// IMAP and SMTP panel identifiers, apart from the per-field ones such as ImapDomainName.
        /// </summary>
        public static string ImapSettings { get { return UIA.PREFIX + "ImapSettings"; } }
        public static string SmtpSettings { get { return UIA.PREFIX + "SmtpSettings"; } }

        /// <summary>
        /// Account and email form entries. AddRdAccount and OpenRdAccount keep their full names as
        /// suffixes.
        /// </summary>
        public static string AddRdAccount { get { return UIA.PREFIX + "AddRdAccount"; } }
        public static string OpenRdAccount { get { return UIA.PREFIX + "OpenRdAccount"; } }
        public static string EmailPassword { get { return UIA.PREFIX + "EmailPassword"; } }
        /// <summary>
        /// Add email form ImapSettings panel - use domain name checkbox
        /// </summary>
        public static string ImapUseDomainName { get { return UIA.PREFIX + "ImapUseDomainName"; } }
        /// <summary>
        /// Add email form domain name editor which appears after opening of the ImapSettings panel
        /// </summary>
        public static string ImapDomainName { get { return UIA.PREFIX + "ImapDomainName"; } }
        /// <summary>
        /// DomainName ("UIADomainName") is separate from ImapDomainName ("UIAImapDomainName"), so
        /// the general and IMAP editors do not collide.
        /// </summary>
        public static string DomainName { get { return UIA.PREFIX + "DomainName"; } }
        public static string EmailServerAddress { get { return UIA.PREFIX + "EmailServerAddress"; } }
        public static string RemoveEmail { get { return UIA.PREFIX + "RemoveEmail"; } }
        public static string ConnectionType { get { return UIA.PREFIX + "ConnectionType"; } }

        /// <summary>
        /// One add-email command per service type, each returning the prefix plus its own name.
        /// </summary>
        public static string AddEmailOutlook { get { return UIA.PREFIX + "AddEmailOutlook"; } }
        public static string AddEmailOffice { get { return UIA.PREFIX + "AddEmailOffice"; } }
        public static string AddEmailGmail { get { return UIA.PREFIX + "AddEmailGmail"; } }
        public static string AddEmailImapSmtp { get { return UIA.PREFIX + "AddEmailImapSmtp"; } }
        public static string AddEmailExchange { get { return UIA.PREFIX + "AddEmailExchange"; } }

        /// <summary>
        /// Compose progress and sending identifiers.
        /// </summary>
        public static string ComposeProgressInfo { get { return UIA.PREFIX + "ComposeProgressInfo"; } }
        public static string ComposeRate { get { return UIA.PREFIX + "ComposeRate"; } }
        public static string CancelSending { get { return UIA.PREFIX + "CancelSending"; } }
        /// <summary>
        /// The suffix does not repeat the property name. The value is
        /// "UIAComposePage_InsertAttachButton", not "UIAAttachFile".
        /// </summary>
        public static string AttachFile { get { return UIA.PREFIX + "ComposePage_InsertAttachButton"; } }
        public static string RemoveComposeFail { get { return UIA.PREFIX + "RemoveComposeFail"; } }
        public static string ComposeFail { get { return UIA.PREFIX + "ComposeFail"; } }
        public static string Send { get { return UIA.PREFIX + "Send"; } }
        public static string AvailableServices { get { return UIA.PREFIX + "AvailableServices"; } }
        public static string RecipientInput { get { return UIA.PREFIX + "RecipientInput"; } }
        public static string Attachment { get { return UIA.PREFIX + "Attachment"; } }


        /// <summary>
        /// Compose formatting toolbar. Each command, such as Bold yielding "UIABold", returns the
        /// prefix plus its name.
        /// </summary>
        public static string FormatPanel { get { return UIA.PREFIX + "FormatPanel"; } }
        public static string RemoveAttachment { get { return UIA.PREFIX + "RemoveAttachment"; } }
        public static string Splitter { get { return UIA.PREFIX + "Splitter"; } }
        public static string FontSize { get { return UIA.PREFIX + "FontSize"; } }
        public static string Bold { get { return UIA.PREFIX + "Bold"; } }
        public static string Italic { get { return UIA.PREFIX + "Italic"; } }
        public static string Underline { get { return UIA.PREFIX + "Underline"; } }
        public static string InsertOrderedList { get { return UIA.PREFIX + "InsertOrderedList"; } }
        public static string InsertUnorderedList { get { return UIA.PREFIX + "InsertUnorderedList"; } }
        public static string Outdent { get { return UIA.PREFIX + "Outdent"; } }
        public static string Indent { get { return UIA.PREFIX + "Indent"; } }
        public static string RemoveFormat { get { return UIA.PREFIX + "RemoveFormat"; } }
        public static string AddImage { get { return UIA.PREFIX + "AddImage"; } }



        /// <summary>
        /// Spell checker primary action
        /// </summary>
        public static string PrimaryAction { get { return UIA.PREFIX + "PrimaryAction"; } }
        /// <summary>
        /// Spell checker secondary action
        /// </summary>
        public static string SecondaryAction { get { return UIA.PREFIX + "SecondaryAction"; } }
        /// <summary>
        /// Spell checker entries that follow PrimaryAction and SecondaryAction, with the same
        /// prefix-plus-name rule.
        /// </summary>
        public static string CloseAction { get { return UIA.PREFIX + "CloseAction"; } }
        public static string Suggestion { get { return UIA.PREFIX + "Suggestion"; } }
        public static string AddWordToDictionary { get { return UIA.PREFIX + "AddWordToDictionary"; } }

        /// <summary>
        /// Editing commands. PasteAsPlainText ("UIAPasteAsPlainText") differs from Paste
        /// ("UIAPaste") only by its longer suffix.
        /// </summary>
        public static string Undo { get { return UIA.PREFIX + "Undo"; } }
        public static string Redo { get { return UIA.PREFIX + "Redo"; } }
        public static string Cut { get { return UIA.PREFIX + "Cut"; } }
        public static string Copy { get { return UIA.PREFIX + "Copy"; } }
        public static string Paste { get { return UIA.PREFIX + "Paste"; } }
        public static string PasteAsPlainText { get { return UIA.PREFIX + "PasteAsPlainText"; } }
        public static string SelectAll { get { return UIA.PREFIX + "SelectAll"; } }
        /// <summary>
        /// Name-matching suffix, returning "UIAShowAdditionalSettings".
        /// </summary>
        public static string ShowAdditionalSettings { get { return UIA.PREFIX + "ShowAdditionalSettings"; } }

        /// <summary>
        /// Link and settings entry points. Link yields "UIALink", apart from EmailAddHelpLink.
        /// </summary>
        public static string EmailAddHelpLink { get { return UIA.PREFIX + "EmailAddHelpLink"; } }
        public static string Link { get { return UIA.PREFIX + "Link"; } }
        public static string OpenSettings { get { return UIA.PREFIX + "OpenSettings"; } }

        /// <summary>
        /// Reply yields "UIAReply", which stays distinct from ReplyAll's "UIAReplyAll".
        /// </summary>
        public static string Reply { get { return UIA.PREFIX + "Reply"; } }

        /// <summary>
        /// Message actions after Reply, each returning the prefix plus its name.
        /// </summary>
        public static string ReplyAll { get { return UIA.PREFIX + "ReplyAll"; } }
        public static string Forward { get { return UIA.PREFIX + "Forward"; } }
        public static string Subject { get { return UIA.PREFIX + "Subject"; } }
        
        /// <summary>
        /// Message header fields. To yields the short value "UIATo", and CC and BCC keep their
        /// uppercase suffixes.
        /// </summary>
        public static string To { get { return UIA.PREFIX + "To"; } }
        public static string CC { get { return UIA.PREFIX + "CC"; } }
        public static string BCC { get { return UIA.PREFIX + "BCC"; } }
        public static string Date { get { return UIA.PREFIX + "Date"; } }
        public static string Attachments { get { return UIA.PREFIX + "Attachments"; } }

        /// <summary>
        /// ApproveCode and Restore each return the prefix plus their name.
        /// </summary>
        public static string ApproveCode { get { return UIA.PREFIX + "ApproveCode"; } }
        public static string Restore { get { return UIA.PREFIX + "Restore"; } }

        /// <summary>
        /// The Rd password inputs are separate from CurrentPassword, NewPassword and
        /// NewPasswordConfirmation because each suffix includes "Rd".
        /// </summary>
        public static string RdPassword { get { return UIA.PREFIX + "RdPassword"; } }
        public static string NewRdPassword { get { return UIA.PREFIX + "NewRdPassword"; } }
        public static string NewRdPasswordConfirmation { get { return UIA.PREFIX + "NewRdPasswordConfirmation"; } }

        /// <summary>
        /// Viewer identifiers, one for each viewer kind.
        /// </summary>
        public static string ImageViewer { get { return UIA.PREFIX + "ImageViewer"; } }
        public static string PDFViewer { get { return UIA.PREFIX + "PDFViewer"; } }
        public static string RichTextViewer { get { return UIA.PREFIX + "RichTextViewer"; } }
        public static string DocumentViewer { get { return UIA.PREFIX + "DocumentViewer"; } }
        /// <summary>
        /// The last member, whose value is "UIAWinPreviewer". New identifiers follow the same
        /// pattern of the prefix plus a literal suffix.
        /// </summary>
        public static string WinPreviewer { get { return UIA.PREFIX + "WinPreviewer"; } }
    }
}
