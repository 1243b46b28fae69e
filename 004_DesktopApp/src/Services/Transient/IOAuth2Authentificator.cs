/*
 * Disposable OAuth2 step that takes a link and asynchronously returns a string.
 */
using System;
using System.Threading.Tasks;


namespace DesktopApp.Services.Transient
{
	interface IOAuth2Authentificator : IDisposable
	{
		Task<string>		AuthAsync(string link);
	}
}
