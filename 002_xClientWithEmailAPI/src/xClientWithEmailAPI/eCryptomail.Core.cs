/*
 * The half of eCryptomail that hears from the core: when a resource is recalled, the recipients'
 * loaders of its link are dropped, so a new load of the link asks the service again; the owner's
 * loader stays, so the owner's page goes on showing the mail and the recall's result.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using xClientInterfaces;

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

		/// <summary>Matches the loaders of a link that are not its owner's.</summary>
		private sealed class RecipientComparing : IComparing
		{
			private readonly LinkComparing link;
			private readonly Dictionary<string, eLoadExecutor> loaders;

			public RecipientComparing(iStealthLink link, Dictionary<string, eLoadExecutor> loaders)
			{
				this.link = new LinkComparing(link);
				this.loaders = loaders;
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public bool Compare(string key) => link.Compare(key) && !loaders[key].IsOwner;
		}
	}
}
