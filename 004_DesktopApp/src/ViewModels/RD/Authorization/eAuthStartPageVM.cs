/*
 * An authorization start page whose Proceed step only invokes the OnRequestAuth callback, doing
 * nothing when no handler is assigned.
 */
using System;

namespace DesktopApp.ViewModels.RD.Authorization
{
    class eAuthStartPageVM: eAuthorizePageBaseVM
    {
        public Action OnRequestAuth;
        public eAuthStartPageVM(iAuthorizationNavigator _authorizationNavigator) : base(_authorizationNavigator)
        {
        }

        protected override void Proceed()
        {
            OnRequestAuth?.Invoke();
        }
    }
}
