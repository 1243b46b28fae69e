// Stand-in for the native core (which can't be had): the secure-delivery (RD) accounts of an email
// account. The service is a sign-in server that can't be had either; this plays it plainly.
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
}
