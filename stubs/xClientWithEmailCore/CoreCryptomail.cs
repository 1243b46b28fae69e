// Stand-in for the native core (which can't be had): the secure-mail part of the client, which the
// sending and loading executors work through.
namespace xClientWithEmail
{
    public sealed partial class CoreCryptomail
    {
        internal CoreCryptomail(CoreClient client)
        {
            Client = client;
        }

        public CoreClient Client { get; }
    }
}
