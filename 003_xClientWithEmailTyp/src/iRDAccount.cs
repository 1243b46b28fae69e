using System;
using System.Collections.Generic;

namespace xClientWithEmailTyp
{
    public interface iRDAccount
    {
        event EventHandler<RDStateChangeEventArgs> StateChange;
        event EventHandler PasswordObsolete;
        event EventHandler LogoutComplete;
        String Service { get; }
        String Email { get; }
        eRDState State { get; }
        eRDAccountType Type { get; }
        eRegistrationStatus RegistrationStatus { get; }
        IEnumerable<iCountryPhoneCode> SupportedCountries { get; }
        iRDAExtraLock ExtraLock { get; }
        iRDAuthorizationExecutor GetAuthorizingExecutor();
        iRDChangingExecutor GetChangingExecutor();
        eRDAccountLogoutStartResult Logout();
    }
}
