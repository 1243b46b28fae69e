/*
 * Holds one recipient's phone entry: the email, the chosen country code, the number, an input mask
 * and the latest failure reason. When FailReason changes to a new value, it is mapped to a
 * localization key in ErrorUid before the FailReason change is raised. Bindings that react to
 * FailReason can therefore read an ErrorUid that has already been updated.
 */
using DesktopApp.Enums;
using DesktopApp.ViewModels.EmailComposing;
using MVVM;

namespace DesktopApp.ViewModels
{
    internal class eSetPhoneNumberItemVM :
        eBaseVM
    {
        private eSetPhoneNumberCountryCodeItemVM countryCode;
        private string phoneNumber;
        private string mask;
        private string email;
        private string errorUid;
        private eSetPhoneNumberFailReason failReason;

        public eSetPhoneNumberItemVM(
            string _email)
        {
            Email = _email;
            // The mask is twenty 'd' characters, set once here, and the setter is private.
            Mask = new string('d',20);
        }

        public eSetPhoneNumberCountryCodeItemVM CountryCode
        {
            get => countryCode;
            set => SetProperty(ref countryCode, value);
        }

        public string PhoneNumber
        {
            get => phoneNumber;
            set => SetProperty(ref phoneNumber, value);
        }

        public string Mask
        {
            get => mask;
            private set => SetProperty(ref mask, value);
        }

        public string Email
        {
            get => email;
            set => SetProperty(ref email, value);
        }

        public string ErrorUid
        {
            get => errorUid;
            set => SetProperty(ref errorUid, value);
        }

        public eSetPhoneNumberFailReason FailReason
        {
            get => failReason;
            set
            {
                // An equal value returns early, so ErrorUid is left untouched and no FailReason
                // notification fires.
                if ( failReason != value )
                {
                    failReason = value;
                    InvalidateFailUid();
                    OnPropertyChanged(nameof(FailReason));
                }
            }
        }

        private void InvalidateFailUid()
        {
            switch ( FailReason )
            {
                // NONE and unlisted reasons leave ErrorUid as it was. For example, going from
                // PHONE_NUMBER_INVALID to NONE keeps ComposeSetPhoneFail_PhoneNumberInvalid.
                case eSetPhoneNumberFailReason.NONE:
                    break;
                case eSetPhoneNumberFailReason.FAIL_BY_SERVICE_TEMPORARY_INVALID:
                    ErrorUid = "Process_ES_TEMPORARY_UNAVAILABLE";
                    break;
                case eSetPhoneNumberFailReason.FAIL_BY_SERVICE_COUNTRY_NOT_SUPPORTED:
                    ErrorUid = "ComposeSetPhoneFail_CountryCodeNotSupported";
                    break;
                case eSetPhoneNumberFailReason.FAIL_BY_SERVICE_PHONE_NUMBER_INVALID:
                    ErrorUid = "ComposeSetPhoneFail_PhoneNumberInvalid";
                    break;
                case eSetPhoneNumberFailReason.FAIL_BY_SERVICE_PHONE_NUMBER_FIXED_LINE:
                    ErrorUid = "ComposeCompleteFail_FAIL_BY_SERVICE_PHONE_NUMBER_FIXED_LINE";
                    break;                
                case eSetPhoneNumberFailReason.AN_ERROR_HAS_OCCURED:
                    ErrorUid = "ComposeCompleteFail_FAIL_UndefinedError";
                    break;
                default:
                    break;
            }
        }

    }
}
