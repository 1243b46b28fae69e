/*
 * Disposable crash reporting service controlled by Start and Stop.
 */
using System;

namespace DesktopApp.Services
{
	interface ICrashReporterService : IDisposable
	{
		void Start();
		void Stop();
	}
}
