/*
 * Keeps per-recipient check results for one e-mail address.
 */
using DesktopApp.Enums;
using xClientInterfaces;

namespace DesktopApp.Structs
{
    class eRecipientData
    {
        /// <summary>
        /// Email is fixed here. State and both failure reasons keep their enum defaults until set.
        /// </summary>
        public eRecipientData(string _email)
        {
            Email = _email;
        }

        public string Email { get; }

        public eCryptomailAddressState State { get; set; }

        public eSetPhoneNumberFailReason SetPhoneNumberFailReason { get; set; }

        public eUIRecipientCheckFailReason UserCheckResult { get; set; }
    }
}
