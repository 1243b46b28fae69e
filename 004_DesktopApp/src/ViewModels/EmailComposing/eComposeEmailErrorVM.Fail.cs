/*
 * The other half of eComposeEmailErrorVM: the text shown for a complete-fail reason.
 */
using DesktopApp.Enums;
using DesktopApp.Properties;

namespace DesktopApp.ViewModels.EmailComposing
{
    internal partial class eComposeEmailErrorVM
    {
        private void InvalidateFailReason()
        {
            switch (CompleteFailReason)
            {
                case eUIComposeCompleteFailReason.NONE:
                    CompleteFailReasonText = null;
                    break;
                case eUIComposeCompleteFailReason.FAIL_BY_INVALID_ADDRESSEE:
                    CompleteFailReasonText = Resources.ComposeEmailUserCheckFail_EmailInvalid;
                    break;
                case eUIComposeCompleteFailReason.CLIENT_NOT_AUTHORIZED:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_ClientNotAuthorized;
                    break;
                case eUIComposeCompleteFailReason.EMAIL_SENDER_CONNECT_FAIL:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_EMAIL_SENDER_CONNECT_FAIL;
                    break;
                case eUIComposeCompleteFailReason.EMAIL_SENDER_DISCONNECTED:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_EMAIL_SENDER_DISCONNECTED;
                    break;
                case eUIComposeCompleteFailReason.EMAIL_SENDER_FAIL_BY_PERMISSION:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_EMAIL_SENDER_FAIL_BY_PERMISSION;
                    break;
                case eUIComposeCompleteFailReason.FAIL_LOADING_DATA:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FailLoadingData;
                    break;
                case eUIComposeCompleteFailReason.EMPTY_RECIPIENTS:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_EmptyRecipients;
                    break;
                case eUIComposeCompleteFailReason.FAIL_RETRIEVE_RECIPIENTS__EXISTING_NOT_RESOLVED:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FailRetrieveRecipients_Not_Resolved;
                    break;
                case eUIComposeCompleteFailReason.FAIL_TOO_BIG_HTML:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_TOO_BIG_HTML;
                    break;
                case eUIComposeCompleteFailReason.FAIL_TOO_BIG_IMAGE:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_TOO_BIG_IMAGE;
                    break;
                case eUIComposeCompleteFailReason.FAIL_UNSUPPORTED_IMAGE_FORMAT:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_UNSUPPORTED_IMAGE_FORMAT;
                    break;
                case eUIComposeCompleteFailReason.FAIL_RECALL_DATETIME_NOT_SET:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_RECALL_DATETIME_NOT_SET;
                    break;
                case eUIComposeCompleteFailReason.FAIL_BY_SET_DELAY_RECALL:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_BY_SET_DELAY_RECALL;
                    break;
                default:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_UndefinedError;
                    break;
            }
        }
    }
}
