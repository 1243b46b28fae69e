/*
 * Appends sender-domain view models for an account: one per domain marked preferred, in their
 * existing order, or, when none is marked, a single entry that uses the account's ServiceId as the
 * domain and has no description. Nothing is cleared first, so a second call adds duplicates.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DesktopApp.ViewModels;
using xClientInterfaces;

namespace DesktopApp.Extensions
{
    internal static class CollectionsExt
    {
        internal static void Init(this ObservableCollection<eUserServiceDomainVM> observableUserDomains , iRDAccount rdAccount)
        {
            var userDomains = rdAccount.UserDomains.Where(ud => ud.IsPrefered).ToList();
            if (userDomains.Any())
            {
                userDomains.ForEach(ud => observableUserDomains.Add(new eUserServiceDomainVM(rdAccount.ClientId.EmailLogin, ud.Domain, ud.Description)));
            }
            else
            {
                observableUserDomains.Add(new eUserServiceDomainVM(rdAccount.ClientId.EmailLogin, rdAccount.ClientId.ServiceId, null));
            }
        }
    }
}
