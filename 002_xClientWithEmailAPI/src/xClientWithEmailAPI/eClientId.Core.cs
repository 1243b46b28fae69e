/*
 * The constructor of eClientId: a new native client id for the service, the login and the app type.
 */
namespace xClientWithEmailAPI
{
	internal partial class eClientId
	{
		public eClientId(string serviceId, string emailLogin, xBase.eAppTypeClient appType)
		{
			this.mspClientId = new ClientIdHandle(serviceId, emailLogin, appType);
		}
	}
}
