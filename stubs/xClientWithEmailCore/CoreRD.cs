// Stand-in for the native core (which can't be had): the secure-delivery (RD) accounts of an email
// account. The service is a sign-in server that can't be had either; this plays it plainly.
using System;
using System.Collections.Generic;
using System.Linq;
using xClientInterfaces;

namespace xClientWithEmail
{
    public sealed partial class CoreEmailAccount
    {
        private CoreRDAccounts rdAccounts;

        public CoreRDAccounts RDAccounts => rdAccounts ?? (rdAccounts = new CoreRDAccounts(client, this));
    }

    public sealed partial class CoreRDAccounts
    {
        private readonly CoreClient client;

        internal CoreRDAccounts(CoreClient client, CoreEmailAccount account)
        {
            this.client = client;
            Account = account;
        }

        public CoreEmailAccount Account { get; }
    }

    /// <summary>An email account's account at one secure-delivery service.</summary>
    public sealed partial class CoreRDAccount
    {
        public CoreRDAccount(CoreRDAccounts owner, string service)
        {
            Owner = owner;
            Service = service;
        }

        public CoreRDAccounts Owner { get; }
        public string Service { get; }
        public string Email => Owner.Account.Data.Email;
        public eRDState State { get; internal set; } = eRDState.LOGGED_OUT;
        public bool IsAuthorized => State == eRDState.AUTHORIZED;
    }

    public sealed partial class CoreClient
    {
        /// <summary>True when the secure-delivery service knows a user with this email: an internal user.</summary>
        public bool IsServiceUser(string email)
            => Data.ServiceUsers.Any(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>A user that the secure-delivery service knows.</summary>
    public class ServiceUserData
    {
        public string Email;
        public string Service;
    }

    public partial class StoreData
    {
        public List<ServiceUserData> ServiceUsers = new List<ServiceUserData>();
    }
}
