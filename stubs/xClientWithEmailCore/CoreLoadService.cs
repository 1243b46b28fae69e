// Stand-in for the native core (which can't be had): the secure-delivery service's side of opening sent
// secure mail, played over the store: which addresses may open a link, the openings and downloads the
// service tracks for the sender, and recall, now or when the delayed-recall time has come.
using System;
using System.Collections.Generic;
using System.Linq;
using xClientInterfaces;
using xClientInterfaces.Client;

namespace xClientWithEmail
{
    /// <summary>The service's answer to an access check by link.</summary>
    public sealed class CoreEmailsAccess
    {
        public EmailAccess[] Emails;
        public eCheckEmailsAccessResult Result;
    }

    public sealed partial class CoreCryptomail
    {
        private readonly List<CoreLoadExecutor> loaders = new List<CoreLoadExecutor>();
        private Listeners<string> recalledListeners;

        /// <summary>Told the link of each resource that is recalled.</summary>
        public Listeners<string> RecalledListeners => recalledListeners ?? (recalledListeners = new Listeners<string>(Client));

        public CoreLoadExecutor NewLoader(string link)
        {
            var loader = new CoreLoadExecutor(this, link);
            loaders.Add(loader);
            return loader;
        }

        internal void Drop(CoreLoadExecutor loader) => loaders.Remove(loader);

        internal static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The resource that the service keeps under a link, or null; a delayed recall whose time has
        /// come takes effect here.
        /// </summary>
        internal ResourceData FindResource(string link, string service)
        {
            ResourceData resource = Client.Data.Resources.FirstOrDefault(r => r.Link == link?.Trim() && Same(r.Service, service));
            if (resource != null && !resource.Recalled && resource.RecallDelayed != default(DateTime)
                && resource.RecallDelayed.ToUniversalTime() <= DateTime.UtcNow)
            {
                SetRecalled(resource, resource.RecallDelayed.ToUniversalTime());
            }
            return resource;
        }

        internal eEmailAccessCheckResult AccessOf(ResourceData resource, string email)
        {
            bool internalUser = Client.IsServiceUser(email);
            if (Same(resource.SenderEmail, email))
                return internalUser ? eEmailAccessCheckResult.OWNER_ACCESS_AS_INTERNAL_USER : eEmailAccessCheckResult.OWNER_ACCESS_AS_EXTERNAL_USER;
            if (resource.To.Concat(resource.Cc).Concat(resource.Bcc).Any(a => Same(a, email)))
                return internalUser ? eEmailAccessCheckResult.RECIPIENT_ACCESS_AS_INTERNAL_USER : eEmailAccessCheckResult.RECIPIENT_ACCESS_AS_EXTERNAL_USER;
            return eEmailAccessCheckResult.NO_ACCESS;
        }

        /// <summary>Asks the service which of the client's email accounts may open the mail behind a link.</summary>
        public Subscription CheckEmailsAccessByLink(string link, Action<CoreEmailsAccess> done)
        {
            var listeners = new Listeners<CoreEmailsAccess>(Client);
            Subscription subscription = listeners.Add(done);
            Client.Post(() =>
            {
                ResourceData resource = FindResource(link, CoreLink.ServiceOf(link));
                var answer = new CoreEmailsAccess { Emails = new EmailAccess[0], Result = eCheckEmailsAccessResult.FAIL_BY_LINK_INVALID };
                if (resource != null)
                {
                    answer.Result = eCheckEmailsAccessResult.SUCCESS;
                    answer.Emails = Client.EmailAccounts.Items.Select(a => a.Data.Email).Select(email =>
                    {
                        eEmailAccessCheckResult access = AccessOf(resource, email);
                        eRestrictions restrictions = access == eEmailAccessCheckResult.NO_ACCESS ? eRestrictions.CAN_NOTHING
                            : access <= eEmailAccessCheckResult.OWNER_ACCESS_AS_EXTERNAL_USER ? eRestrictions.CAN_EVERYTHING
                            : (eRestrictions)resource.Restrictions;
                        return new EmailAccess { Email = email, CheckResult = access, Restrictions = restrictions };
                    }).ToArray();
                }
                listeners.Raise(answer);
            });
            return subscription;
        }

        /// <summary>Tracks an opening or download for the sender and tells the loaders of the link.</summary>
        internal void AddDelivery(ResourceData resource, DeliveryData delivery)
        {
            resource.Deliveries.Add(delivery);
            Client.Save();
            foreach (CoreLoadExecutor loader in loaders.Where(l => l.Link == resource.Link).ToArray())
                loader.OnDelivery(delivery);
        }

        internal void SetRecalled(ResourceData resource, DateTime date)
        {
            resource.Recalled = true;
            resource.RecalledDate = date;
            Client.Save();
            foreach (CoreLoadExecutor loader in loaders.Where(l => l.Link == resource.Link).ToArray())
                loader.OnRecalled(date);
            RecalledListeners.Raise(resource.Link);
        }
    }
}
