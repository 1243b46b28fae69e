/*
 * Disposable idle checking service controlled by Start and Stop.
 */
using System;

namespace DesktopApp.Services
{
	interface IIdleCheckerService : IDisposable
	{
		void Start();
		void Stop();
	}
}
