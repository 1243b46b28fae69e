/*
 * A country the service supports for phone numbers of external recipients: its calling code
 * (PhoneCode, by which the list is sorted), its country code, and the prefix put before the number
 * that is sent to the service (PhoneMask, e.g. "+49").
 */
using MVVM;

namespace DesktopApp.ViewModels
{
    internal class eSetPhoneNumberCountryCodeItemVM : eBaseVM
    {
        public eSetPhoneNumberCountryCodeItemVM(string _callingCode, string _countryCode)
        {
            PhoneCode = _callingCode;
            CountryCode = _countryCode;
            PhoneMask = "+" + (_callingCode ?? string.Empty).TrimStart('+');
        }

        public string PhoneCode { get; }

        public string CountryCode { get; }

        public string PhoneMask { get; }

        public override string ToString()
        {
            return $"{CountryCode} ({PhoneMask})";
        }
    }
}
