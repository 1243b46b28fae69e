/*
 * The half of eCryptomail that hears from the core: when a resource is recalled, the loaders of its
 * link are dropped, so a new load of the link asks the service again.
 */
namespace xClientWithEmailAPI
{
	internal partial class eCryptomail
	{
		private void OnResourceRecalled(string linkText)
		{
			using (eStealthLink link = new eStealthLink(linkText))
			{
				SetResourceRecalled(link);
			}
		}
	}
}
