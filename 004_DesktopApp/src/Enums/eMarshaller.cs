/*
 * Extension methods that translate enum values from one layer's vocabulary into another's. Each
 * method uses a switch that matches members by name and returns the counterpart. The fallbacks for
 * unmatched input differ: one casts the raw number across, one returns -1 cast into the target
 * enum, some pick a fixed member such as TO or SMTP_IMAP, and one treats unknown input as no
 * failure. The methods keep no state and can be called in any order. ToComposeSendFail and
 * ToUIComposeCompleteFailReason chain, turning an upload-start result into a UI compose failure.
 */
using DesktopApp.CEF.Compose;
using xClientInterfaces;

namespace DesktopApp.Enums
{
    /// <summary>
    /// Класс осуществляет конвертацию типов/перечислений
    /// </summary>
    internal static class eMarshaller
    {
        /// <summary>
        /// MAIL_TO = 0, //Поле для указания основных получателей.
		/// MAIL_CC = 1, //Поле для указания получателей копий письма.
		/// MAIL_BCC= 2  //Поле для указания получателей невидимых копий письма.
        /// </summary>
        internal static eCryptomailAddressType ToCryptoMailAddresseType(this eAddresseeType _type)
        {
            // TO, CC and BCC are matched explicitly, so the mapping holds even if the two enums
            // number their members differently.
            switch(_type)
            {
                case eAddresseeType.TO:
                    return eCryptomailAddressType.TO;
                case eAddresseeType.CC:
                    return eCryptomailAddressType.CC;
                case eAddresseeType.BCC:
                    return eCryptomailAddressType.BCC;
            }
            // Any other value is cast across unchanged, so its underlying integer arrives in
            // eCryptomailAddressType whether or not that number names a member there.
            return (eCryptomailAddressType)_type;
        }

        /// <summary>
        /// Возвращает причину ошибку установки номера телефона
        /// </summary>
        internal static eSetPhoneNumberFailReason ToSetPhoneNumberFailReason(this eUserPhoneNumberSetResult _numberSetResult)
        {
            // Only the four service-side phone failures have a named counterpart, and each is
            // returned under the same name.
            switch(_numberSetResult)
            {
                case eUserPhoneNumberSetResult.FAIL_BY_SERVICE_PHONE_NUMBER_FIXED_LINE:
                    return eSetPhoneNumberFailReason.FAIL_BY_SERVICE_PHONE_NUMBER_FIXED_LINE;
                case eUserPhoneNumberSetResult.FAIL_BY_SERVICE_TEMPORARY_INVALID:
                    return eSetPhoneNumberFailReason.FAIL_BY_SERVICE_TEMPORARY_INVALID;
                case eUserPhoneNumberSetResult.FAIL_BY_SERVICE_PHONE_NUMBER_INVALID:
                    return eSetPhoneNumberFailReason.FAIL_BY_SERVICE_PHONE_NUMBER_INVALID;
                case eUserPhoneNumberSetResult.FAIL_BY_SERVICE_COUNTRY_NOT_SUPPORTED:
                    return eSetPhoneNumberFailReason.FAIL_BY_SERVICE_COUNTRY_NOT_SUPPORTED;
            }
            // Every other input value collapses to the generic AN_ERROR_HAS_OCCURED.
            return eSetPhoneNumberFailReason.AN_ERROR_HAS_OCCURED;
        }

        /// <summary>
        /// Возвращает ошибку при проверке адреса
        /// </summary>
        internal static eUIRecipientCheckFailReason ToUserCheckResult(this eUserCheckResult _result)
        {
            // Two cases are renamed on the way: a user that is not found becomes
            // UNKNOWN_INTERNAL_USER, and an invalid phone number becomes PHONE_NUMBER_REQUIRED.
            switch (_result)
            {
                case eUserCheckResult.FAIL_BY_USER_NOT_FOUND:
                    return eUIRecipientCheckFailReason.UNKNOWN_INTERNAL_USER;
                case eUserCheckResult.FAIL_BY_SERVICE_TEMPORARY_INVALID:
                    return eUIRecipientCheckFailReason.FAIL_BY_SERVICE_TEMPORARY_INVALID;
                case eUserCheckResult.FAIL_BY_SERVICE_EMAIL_INVALID:
                    return eUIRecipientCheckFailReason.EMAIL_INVALID;
                case eUserCheckResult.FAIL_BY_SERVICE_PHONE_NUMBER_INVALID:
                    return eUIRecipientCheckFailReason.PHONE_NUMBER_REQUIRED;
                // Any other check result reports the generic AN_ERROR_HAS_OCCURED.
                default:
                    return eUIRecipientCheckFailReason.AN_ERROR_HAS_OCCURED; 
            }
        }

        /// <summary>
        /// Конвертирует причину сбоя при попытке прочитать ресурс
        /// </summary>
        internal static eComposeSendFail ToComposeSendFail(this eResourceUploadStartResult _result)
        {
            // Seven upload-start failures map to eComposeSendFail members of the same name, and
            // each of those seven also has a matching branch in ToUIComposeCompleteFailReason.
            switch (_result)
            {
                case eResourceUploadStartResult.FAIL_BY_SERVICE_TEMPORARY_INVALID:
                    return eComposeSendFail.FAIL_BY_SERVICE_TEMPORARY_INVALID;
                case eResourceUploadStartResult.FAIL_BY_SERVICE_RESOURCE_NOT_FOUND:
                    return eComposeSendFail.FAIL_BY_SERVICE_RESOURCE_NOT_FOUND;
                case eResourceUploadStartResult.FAIL_SRC_FILE_INACCESSIBLE:
                    return eComposeSendFail.FAIL_SRC_FILE_INACCESSIBLE;
                case eResourceUploadStartResult.FAIL_BY_READ_ONLY_MODE:
                    return eComposeSendFail.FAIL_BY_READ_ONLY_MODE;
                case eResourceUploadStartResult.FAIL_BY_INVALID_ADDRESSEE:
                    return eComposeSendFail.FAIL_BY_INVALID_ADDRESSEE;
                case eResourceUploadStartResult.FAIL_TO_CREATE_SERVER_RESOURCE:
                    return eComposeSendFail.FAIL_TO_CREATE_SERVER_RESOURCE;
                case eResourceUploadStartResult.FAIL_TO_CREATE_LOCAL_RESOURCE:
                    return eComposeSendFail.FAIL_TO_CREATE_LOCAL_RESOURCE;
            }

            // Worked trace: an unmatched upload-start result yields AN_ERROR_HAS_OCCURED here.
            // Passed on to ToUIComposeCompleteFailReason, it hits no case there and ends at that
            // method's own AN_ERROR_HAS_OCCURED.
            return eComposeSendFail.AN_ERROR_HAS_OCCURED;
        }

        /// <summary>
        /// Конвертирует причину завершения операции написания письма в UI перечисление FailReason
        /// </summary>
        internal static eUIComposeCompleteFailReason ToUIComposeCompleteFailReason(this eComposeSendFail _fail)
        {
            // Fourteen compose failures are passed through by name, covering service, sender
            // connection, permission, resource, loading, recipient, delayed-recall and
            // authorization failures.
            switch (_fail)
            {
                case eComposeSendFail.FAIL_BY_SERVICE_TEMPORARY_INVALID:
                    return eUIComposeCompleteFailReason.FAIL_BY_SERVICE_TEMPORARY_INVALID;
                case eComposeSendFail.EMAIL_SENDER_CONNECT_FAIL:
                    return eUIComposeCompleteFailReason.EMAIL_SENDER_CONNECT_FAIL;
                case eComposeSendFail.EMAIL_SENDER_DISCONNECTED:
                    return eUIComposeCompleteFailReason.EMAIL_SENDER_DISCONNECTED;
                case eComposeSendFail.EMAIL_SENDER_FAIL_BY_PERMISSION:
                    return eUIComposeCompleteFailReason.EMAIL_SENDER_FAIL_BY_PERMISSION;
                case eComposeSendFail.FAIL_SRC_FILE_INACCESSIBLE:
                    return eUIComposeCompleteFailReason.FAIL_SRC_FILE_INACCESSIBLE;
                case eComposeSendFail.FAIL_BY_READ_ONLY_MODE:
                    return eUIComposeCompleteFailReason.FAIL_BY_READ_ONLY_MODE;
                case eComposeSendFail.FAIL_TO_CREATE_SERVER_RESOURCE:
                    return eUIComposeCompleteFailReason.FAIL_TO_CREATE_SERVER_RESOURCE;
                case eComposeSendFail.FAIL_TO_CREATE_LOCAL_RESOURCE:
                    return eUIComposeCompleteFailReason.FAIL_TO_CREATE_LOCAL_RESOURCE;
                case eComposeSendFail.FAIL_BY_SERVICE_RESOURCE_NOT_FOUND:
                    return eUIComposeCompleteFailReason.FAIL_BY_SERVICE_RESOURCE_NOT_FOUND;
                case eComposeSendFail.FAIL_LOADING_DATA:
                    return eUIComposeCompleteFailReason.FAIL_LOADING_DATA;
                case eComposeSendFail.FAIL_RESOLVE_RECIPIENTS:
                    return eUIComposeCompleteFailReason.FAIL_RESOLVE_RECIPIENTS;
                case eComposeSendFail.FAIL_BY_INVALID_ADDRESSEE:
                    return eUIComposeCompleteFailReason.FAIL_BY_INVALID_ADDRESSEE;
                case eComposeSendFail.FAIL_BY_SET_DELAY_RECALL:
                    return eUIComposeCompleteFailReason.FAIL_BY_SET_DELAY_RECALL;
                case eComposeSendFail.CLIENT_NOT_AUTHORIZED:
                    return eUIComposeCompleteFailReason.CLIENT_NOT_AUTHORIZED;
            }

            // Values without a case, such as AN_ERROR_HAS_OCCURED itself, end here.
            return eUIComposeCompleteFailReason.AN_ERROR_HAS_OCCURED;
        }

        /// <summary>
        /// Groups client app types into device classes: both mobile platforms give PHONE, the
        /// Outlook add-in and both desktop platforms give PC, and anything else gives UNDEFINED.
        /// </summary>
        internal static eDeviceType ToDeviceType(this eAppTypeClient _appType)
        {
            switch (_appType)
            {
                case eAppTypeClient.MOBILE_ANDROID:
                case eAppTypeClient.MOBILE_IOS: return eDeviceType.PHONE;
                case eAppTypeClient.OUTLOOK_ADDIN:
                case eAppTypeClient.DESKTOP_WINDOWS:
                case eAppTypeClient.DESKTOP_MACOSX:  return eDeviceType.PC;
                default : return eDeviceType.UNDEFINED;
            }
        }

        /// <summary>
        /// Возвращает соотетствие между состоянием рессурса и отображаемым статусом
        /// </summary>
        internal static eUIResourceDeliveryStatus ToUIResourceDeliveryStatus(this eResourceDeliveryStatus _status)
        {
            // The five delivery states have one-to-one counterparts of the same name.
            switch (_status)
            {
                case eResourceDeliveryStatus.NONE:
                    return eUIResourceDeliveryStatus.NONE;
                case eResourceDeliveryStatus.DOWNLOAD_REQUEST_DENY:
                    return eUIResourceDeliveryStatus.DOWNLOAD_REQUEST_DENY;
                case eResourceDeliveryStatus.DOWNLOAD_IN_PROGRESS:
                    return eUIResourceDeliveryStatus.DOWNLOAD_IN_PROGRESS;
                case eResourceDeliveryStatus.DOWNLOADED:
                    return eUIResourceDeliveryStatus.DOWNLOADED;
                case eResourceDeliveryStatus.SEEN:
                    return eUIResourceDeliveryStatus.SEEN;
            }
            // Any other state returns -1 cast into the UI enum instead of one of the five statuses
            // above, so a caller receives that raw number.
            return (eUIResourceDeliveryStatus)(-1);
        }

        /// <summary>
        /// Maps compose property types to addressee slots, and any property that is not TO, CC or
        /// BCC is treated as TO.
        /// </summary>
        internal static eAddresseeType ToAddresseeType(this eComposeMailPropertyType _type)
        {
            switch(_type)
            {
                case eComposeMailPropertyType.TO:
                    return eAddresseeType.TO;
                case eComposeMailPropertyType.BCC:
                    return eAddresseeType.BCC;
                case eComposeMailPropertyType.CC:
                    return eAddresseeType.CC;
                default:
                    return eAddresseeType.TO;
            }
        }

        /// <summary>
        /// Chooses the mail access protocol for a provider: GMAIL gives GSUITE, OUTLOOK and OFFICE
        /// both give MS_GRAPH, EXCHANGE gives EWS, and IMAP_SMTP as well as any unlisted provider
        /// gives SMTP_IMAP.
        /// </summary>
        internal static eEmailServiceType ToServiceType(this EmailProvider _provider)
        {
            switch (_provider)
            {
                case EmailProvider.GMAIL:
                    return eEmailServiceType.GSUITE;
                case EmailProvider.OUTLOOK:
                case EmailProvider.OFFICE:
                    return eEmailServiceType.MS_GRAPH;
                case EmailProvider.IMAP_SMTP:
                    return eEmailServiceType.SMTP_IMAP;
                case EmailProvider.EXCHANGE:
                    return eEmailServiceType.EWS;
                default:
                    return eEmailServiceType.SMTP_IMAP;
            }
        }

        /// <summary>
        /// Translates an editor HTML extraction result into a body-content failure, where NONE
        /// means no failure.
        /// </summary>
        internal static eGetInputedBodyContentFail ToGetInputedBodyContentFail(this eEditorGetHTMLResult _result)
        {
            // An oversized image gives HUGE_IMAGE, an image not yet loaded gives
            // IMAGE_DOWNLOADING, and an oversized total gives TOTAL_SIZE_EXCESSED.
            switch (_result)
            {
                case eEditorGetHTMLResult.SUCCESS:
                    return eGetInputedBodyContentFail.NONE;
                case eEditorGetHTMLResult.FAIL_IMAGE_EXCESS_SIZE:
                    return eGetInputedBodyContentFail.HUGE_IMAGE;
                case eEditorGetHTMLResult.FAIL_IMAGE_NOT_LOADED:
                    return eGetInputedBodyContentFail.IMAGE_DOWNLOADING;
                case eEditorGetHTMLResult.FAIL_TOTAL_DATA_EXCESS_SIZE:
                    return eGetInputedBodyContentFail.TOTAL_SIZE_EXCESSED;
            }

            // Any result not listed above also returns NONE, the same value that SUCCESS gives.
            return eGetInputedBodyContentFail.NONE;

        }
    }
}
