/*
 * The half of eRDClientInfo that holds the core account and the account's client id at its service.
 */
using xClientInterfaces;
using xClientWithEmail;

namespace xClientWithEmailAPI
{
	internal partial class eRDClientInfo
	{
		private readonly eClientId clientId;

		protected eRDClientInfo(CoreRDAccount core)
		{
			mspRdAccount = new RdAccountHandle(core);
			clientId = new eClientId(core.Service, core.Email, xBase.eAppTypeClient.DesktopWindows);
		}

		public virtual iClientId ClientId => clientId;
	}
}
