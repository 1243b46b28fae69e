/*
 * Defines the codes for checking which emails may open a link: a kind of access for each email, a
 * set of allowed actions, and an overall result. CheckEmailsAccessByLinkEventArgs carries the
 * link, one EmailAccess per email, and that overall result.
 */
using System;


namespace xClientInterfaces
{
    public enum eEmailAccessCheckResult
    {
        /// <summary>
        /// Only a denial is negative; the granted kinds run from 0 to 4, so any value of 0 or more
        /// means some access.
        /// </summary>
        NO_ACCESS                                   = -1,

        OWNER_ACCESS_AS_INTERNAL_USER               = 0,
        OWNER_ACCESS_AS_EXTERNAL_USER               = 1,

        RECIPIENT_ACCESS_AS_INTERNAL_USER           = 2,
        RECIPIENT_ACCESS_AS_EXTERNAL_USER           = 3,
        RECIPIENT_ACCESS_AS_MEMBER_OF_GROUP         = 4
    }

    [Flags]
    public enum eRestrictions
    {
        CAN_NOTHING     = 0,
        CAN_COPY        = 1,
        CAN_FORWARD     = 2,
        CAN_REPLY       = 4,
        /// <summary>
        /// The flags combine bitwise, so 1|2|4 gives 7; test them with &amp; because CAN_NOTHING
        /// (0) counts as contained in every value.
        /// </summary>
        CAN_EVERYTHING  = CAN_COPY | CAN_FORWARD | CAN_REPLY
    }

    public enum eCheckEmailsAccessResult
    {
        SUCCESS                                     = 0,
        FAIL_BY_SERVICE_TEMPORARY_INVALID           = 1,
        FAIL_BY_LINK_INVALID                        = 2
    }
}

namespace xClientInterfaces.Client
{
    /// <summary>
    /// A default EmailAccess has a null Email and a CheckResult of 0, which is owner access rather
    /// than NO_ACCESS.
    /// </summary>
    public struct EmailAccess
    {
        public string                   Email           { get; set; }
        public eEmailAccessCheckResult  CheckResult     { get; set; }
        public eRestrictions            Restrictions    { get; set; }
    }

    public class CheckEmailsAccessByLinkEventArgs : ResultEventArgs<eCheckEmailsAccessResult>
    {
        public CheckEmailsAccessByLinkEventArgs(iStealthLink link, EmailAccess[] emailsAccess, eCheckEmailsAccessResult result)
            : base(result)
        {
            Link            = link;
            EmailsAccess    = emailsAccess;
        }

        public iStealthLink Link                    { get; }
        public EmailAccess[] EmailsAccess           { get; }

        public eCheckEmailsAccessResult Result      { get { return Value; } }
    }
}
