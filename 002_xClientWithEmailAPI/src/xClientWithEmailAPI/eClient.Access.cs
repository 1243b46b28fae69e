/*
 * The half of eClient that asks the service which of the client's email accounts may open the mail
 * behind a link. Each request keeps its handler under its id until its answer is raised.
 */
using xClientInterfaces;
using xClientWithEmail;
using Client = xClientInterfaces.Client;

namespace xClientWithEmailAPI
{
	internal partial class eClient
	{
		private int checkRequests;

		public virtual eClientCheckEmailsAccessByLinkResult CheckEmailsAccessByLink(iStealthLink link)
		{
			Logger.Info("> CheckEmailsAccessByLink({0})", link);
			if (link == null || !link.IsValid)
			{
				return eClientCheckEmailsAccessByLinkResult.FAIL_LINK_NOT_VALID;
			}
			int id = ++checkRequests;
			checkHandlers.Add(id, new CheckEmailsHandler(Core.Cryptomail.CheckEmailsAccessByLink(link.Value, answer =>
			{
				if (checkHandlers.TryGetValue(id, out CheckEmailsHandler handler))
				{
					checkHandlers.Remove(id);
					handler.Dispose();
				}
				RaiseEvent(new Client.CheckEmailsAccessByLinkEventArgs(link, answer.Emails, answer.Result));
			})));
			return eClientCheckEmailsAccessByLinkResult.SUCCESS;
		}
	}
}
