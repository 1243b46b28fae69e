/*
 * One account bound to a service. It exposes identity, state, registration status, service mode
 * and user type, and raises events as these change. It also hands out executors for authorizing
 * and for changing the password. Domains, supported countries and the extra lock are exposed
 * alongside.
 */
using System;
using System.Collections.Generic;

namespace xClientInterfaces
{
    public interface iRDAccount : iClientInfo
    {
        event EventHandler<RDStateChangeEventArgs> StateChanged;
        event EventHandler<RDServiceModeChangeArgs> ServiceModeChange;
        event EventHandler InfoChanged;
        event EventHandler PasswordObsolete;
        event EventHandler LogoutComplete;
        String Service { get; }
        String Email { get; }
        eRDState State { get; }
        eRegistrationStatus RegistrationStatus { get; }
        eRDServiceMode ServiceMode { get; }
        eUserType UserType { get; }
        IEnumerable<sUserServiceDomain> UserDomains { get; }
        IEnumerable<iCountryPhoneCode> SupportedCountries { get; }
        iRDAExtraLock ExtraLock { get; }
        iRDAuthorizationExecutor GetAuthorizingExecutor();
        iRDChangingExecutor GetChangingExecutor();
        /// <summary>
        /// The result covers only the start of logout. LogoutComplete signals its end.
        /// </summary>
        eRDAccountLogoutStartResult Logout();
    }
}
