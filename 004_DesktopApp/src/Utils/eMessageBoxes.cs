/*
 * Static entry points for the app's dialogs, each pairing localized resource strings with a dialog
 * kind. Most go through the content-dialog service resolved from App on every access, and the bool
 * results are true only when the primary button was chosen. The crash and missing-dependency
 * errors instead use the native message box through eMesageBoxService.
 */
namespace DesktopApp.Utils
{
    using System.Collections.Generic;
    using System.Windows;
    using xClientInterfaces;
    using DesktopApp.Localization;
    using DesktopApp.Properties;
    using DesktopApp.UI.Windows;
    using System;

    internal static class eMessageBoxes
    {
        /// <summary>
        /// Resolved from App on each access rather than stored, so it reflects whatever the app
        /// currently registers.
        /// </summary>
        internal static IMessageBoxServiceEx Service { get { return App.GetService<IMessageBoxServiceEx>(); } }

        internal static bool ShowDraftWillBeRemovedMessage()
        {
            return ShowContentDialogWithPrimary(Resources.MsgComposing_WillBeRemovedCaption, Resources.MsgComposing_WillBeRemovedSummary, Resources.Msg_YesButton, Resources.Msg_NoButton);
        }

        internal static bool ShowEmailSendingWillBeCanceledMessage()
        {
            return ShowContentDialogWithPrimary(Resources.MsgComposing_WillBeCanceledCaption, Resources.MsgComposing_WillBeCanceledSummary, Resources.Msg_YesButton, Resources.Msg_NoButton);
        }

        internal static void ShowInvalidAttachmentsMessage()
        {
            ShowContentDialogWithClose(Resources.MsgAttachAddFailCaption, Resources.MsgAttachAddFailSummary, Resources.Localization_OK);
        }

        internal static bool ShowAppUpgradeRequiredMessage(string _version)
        {
            return ShowContentDialogWithPrimary(Resources.MsgAppUpdateRequiredTitle, string.Format(Resources.MsgAppUpdateRequiredSummary, _version), Resources.MsgAppUpdateRequired_OpenWebsite, Resources.Msg_NoButton);
        }

        internal static bool ShowTempFileMessage()
        {
            return ShowContentDialogWithPrimary(Resources.Msg_TempFileWindowMessageTitle, Resources.Msg_TempFileWindowMessageSummary, Resources.Msg_TempFileWindowMessageOpenAnyWay, Resources.Localization_Cancel);
        }

        internal static bool ShowRecallApproveMessage()
        {
            return ShowContentDialogWithPrimary(Resources.MsgRecallApproveCaption, Resources.MsgRecallApproveSummary, Resources.Msg_YesButton, Resources.Msg_NoButton);
        }

        internal static void ShowAppCrashedMessage()
        {
            NativeShow_Error(Resources.AppExceptionMsgSummary, Resources.AppExceptionMsgCaption);
        }

        /// <summary>
        /// The service shows the crash-report window, and the caller gets both the send decision
        /// and the automatic-send choice through the out parameter.
        /// </summary>
        internal static bool ShowSendCrashReportWindow(out bool _sendAutomaticallly)
        {
            return Service.ShowSendCrashReportWindow(Resources.Msg_CrashReporterWindowTitle,
                                                     Resources.Msg_CrashReporterWindowSummary,
                                                     Resources.Msg_CrashReporterWindowSend,
                                                     Resources.Msg_NoButton,
                                                     out _sendAutomaticallly);
        }

        internal static void ShowUnableSetAllowCopyDueToAttachmentsWindow()
        {
            ShowContentDialogWithClose(Resources.MsgComposing_UnableSetAllowCopyDueToAttachmentsCaption, Resources.MsgComposing_UnableSetAllowCopyDueToAttachments, Resources.Localization_OK);
        }

        /// <summary>
        /// The text comes from the localizer, built from both the library initialization result and
        /// the client creation result.
        /// </summary>
        internal static void ShowFailCreateClientMessageBox(eLibraryInitResult _initresult, eClientCreateResult _createResult)
        {
            string infoWithAdditionInfo = eResourceLocalizator.LocalizeClientInitFail(_initresult, _createResult);

            ShowContentDialogWithClose(Resources.AppExceptionMsgCaption, infoWithAdditionInfo, Resources.Localization_OK);
        }

        internal static void ShowFailCreateClientInitFail()
        {
            ShowContentDialogWithClose(Resources.AppExceptionMsgCaption, Resources.Msg_ClientInitFailedSummary, Resources.Localization_OK);
        }

        internal static void ShowMissingDependeciesFail(List<string> _missedDependicies)
        {
            // Each missing dependency goes on its own line and fills the {0} slot of the localized
            // message.
            var message = string.Format(Resources.Err_NextDependeciesAreMissed, string.Join(Environment.NewLine, _missedDependicies.ToArray()));
            NativeShow_Error(message, Resources.AppExceptionMsgCaption);
        }

        internal static bool ShowEmailAddPermissionRequired()
        {
            return Service.ShowEmailAddPermissionRequired(
                                        Resources.EmailPermissionWindow_Title,
                                        Resources.Localization_OK,
                                        Resources.Localization_Cancel);
        }

        /// <summary>
        /// Any result other than Primary, including closing the dialog, counts as false.
        /// </summary>
        static bool ShowContentDialogWithPrimary(string _title, string _summary, string _primaryButtonText, string _closeButtonText)
        {
            return Show(_title, _summary, _primaryButtonText, _closeButtonText) == WpfUIHelpers.Fluent.ContentDialogResult.Primary;
        }

        static void ShowContentDialogWithClose(string _title, string _summary, string _closeButtonText)
        {
            // Passes null as the primary text, leaving only the close button text set.
            Show(_title, _summary, null, _closeButtonText);
        }

        internal static bool ShowLinkWillBeOpenedInExternalApplication(string _url)
        {
            return ShowContentDialogWithPrimary(Resources.Msg_UrlWillBeOpenedInExternalApplicationCaption, string.Format(Resources.Msg_UrlWillBeOpenedInExternalApplicationSummary, _url), Resources.Localization_OK, Resources.Localization_Cancel);
        }

        static void NativeShow_Error(string _summary, string _caption)
        {
            NativeShow(_summary, _caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Shows a native message box through a new eMesageBoxService built with a null argument,
        /// instead of the content-dialog service.
        /// </summary>
        static MessageBoxResult NativeShow(string _messageBoxText, 
                                        string _caption, 
                                        MessageBoxButton _buttons = MessageBoxButton.OK,
                                        MessageBoxImage _image = MessageBoxImage.None)
        {
            return new eMesageBoxService(null).ShowSimple(_messageBoxText, _caption, _buttons, _image);
        }

        static WpfUIHelpers.Fluent.ContentDialogResult Show(string _title,
                                                            string _summary, 
                                                            string _primaryButtonText = null,
                                                            string _closeButtonText = null)
        {
            return Service.Show(_title, _summary, _primaryButtonText, _closeButtonText);
        }
    }
}
