/*
 * Starts and stops the embedded Chromium engine once per process. Initialize sets global CefSharp
 * options, then builds settings that disable the application cache and session storage and point
 * to the browser subprocess executable beside this assembly. It then calls Cef.Initialize, and
 * repeated calls are ignored. Shutdown calls Cef.Shutdown only after initialization has finished.
 */
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using CefSharp;
using CefSharp.Wpf;

namespace DesktopApp.CEF
{

	static class eCefLifetime {
		
		private const string PROCESS_FILENAME = "PrideTia.Browser.exe";

		private static bool isInitialized = false;

		public static string ProcessPath => Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), PROCESS_FILENAME);

		private static void SetCefSharpSettings() {

			CefSharpSettings.SubprocessExitIfParentProcessClosed = true;
			CefSharpSettings.LegacyJavascriptBindingEnabled      = true;
			CefSharpSettings.WcfEnabled                          = true;
		}

		private static CefSettings MakeCefInitializeSettings() {
			CefSettings settings = new CefSettings();
			
			settings.CefCommandLineArgs.Add("disable-application-cache", "1");
			settings.CefCommandLineArgs.Add("disable-session-storage", "1");
			settings.BrowserSubprocessPath = ProcessPath;

			return settings;
		}

		/// <summary>
		/// NoInlining keeps the references to CefSharp types inside this method's own body, so they
		/// are resolved when it is first called, not when Initialize is compiled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Initialize_()
		{

			SetCefSharpSettings();
			
			var settings = MakeCefInitializeSettings();

			Cef.Initialize(settings);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Shutdown_()
		{
			Cef.Shutdown();
		}

		public static void Initialize() {

			if (isInitialized) return;

			Initialize_();

			// Set only after Cef.Initialize returns, so an initialization that throws leaves the
			// flag false and can be retried.
			isInitialized = true;
        }

		public static void Shutdown() {

			if (isInitialized) {

				Shutdown_();
			}
		}
	}
}
