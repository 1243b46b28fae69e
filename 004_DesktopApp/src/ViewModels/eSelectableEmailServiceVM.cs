/*
 * Presents one email service account for selection. Init copies the service id, read-only mode and
 * registration status from an account and fills the user domain list. The display text prefers the
 * first domain's description, then its domain, and falls back to the service id. Cleanup disposes
 * each domain view model and empties the list before the base cleanup.
 */
using MVVM;
using System.Collections.ObjectModel;
using System.Linq;
using xClientInterfaces;
using DesktopApp.Extensions;

namespace DesktopApp.ViewModels
{
    public class eSelectableEmailServiceVM: eDisposableBaseVM
    {
        public string Service { get; private set; }

        public bool IsUnregistered { get; private set; }

        public bool IsReadOnlyMode { get; private set; }

        private bool isSelected;
        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty( ref isSelected, value );
        }

        public string ServiceDisplayText => GetServiceDisplayText();

        internal void Init(iRDAccount rdAccount)
        {
            Service = rdAccount.ClientId.ServiceId;
            IsReadOnlyMode = rdAccount.ServiceMode==eRDServiceMode.READ_ONLY;
            // Any registration status other than ON counts as unregistered.
            IsUnregistered = rdAccount.RegistrationStatus!=eRegistrationStatus.ON;
            UserDomains.Init(rdAccount);
        }

        private string GetServiceDisplayText()
        {
            // Null or empty values fall through to the next choice. A first domain with an empty
            // description but a set domain shows the domain, and with no domains Service is shown.
            if ( UserDomains != null && UserDomains.Any() )
            {
                var ud = UserDomains.FirstOrDefault();
                if (ud != null)
                {
                    if (!string.IsNullOrEmpty(ud.Description))
                        return ud.Description;
                    if (!string.IsNullOrEmpty(ud.Domain))
                        return ud.Domain;
                }
            }
            return Service;
        }

        protected override void CleanUpManagedResources()
        {
            if (UserDomains != null && UserDomains.Any())
            {
                // ToList copies the items first, so each one is disposed from a separate list
                // before the collection is cleared.
                UserDomains
                .ToList()
                .ForEach(ud => { ud.Dispose(); });
                UserDomains.Clear();
            }
            base.CleanUpManagedResources();
        }

        public ObservableCollection<eUserServiceDomainVM> UserDomains { get; } = new ObservableCollection<eUserServiceDomainVM>();
    }
}
