/*
 * Sends crash dump files found on disk to the mail client once, a few seconds after Start is
 * called. Start arms a WinForms timer, and its first tick gets the current client. It goes on only
 * if that client is initialized and has crash reporting enabled. It then lists the .dmp files in
 * the dump subfolder of the work path. Unless automatic sending is on, it asks the user first and
 * may switch automatic sending on for later runs. Each file is reported to the client separately.
 */
using System;
using System.IO;
using System.Windows.Forms;

using xClientInterfaces;

using MVVM;

using DesktopApp.Model;
using DesktopApp.Utils;
using DesktopApp.Constants;

namespace DesktopApp.Services
{
	class eCrashReporterService : eDisposableObject, ICrashReporterService
	{
		iClient client;

		const string DUMP_MASK = "*.dmp";
		const string DUMP_SOURCE_SUBFOLDER = "dump";
		public eCrashReporterService()
		{
			// Delay of 3000 ms between Start and the single collection pass.
			startDelayTimer.Interval = eConstants.CRASH_REPORTER_START_INTERVAL_MS;
			startDelayTimer.Tick += Timer_Tick;
		}

		void Timer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes each Start produce one pass only, since nothing here restarts
			// the timer.
			startDelayTimer.Stop();

			CollectCrashInfoIfFeatureEnabled();
		}
		void CollectCrashInfoIfFeatureEnabled()
		{
			client = eClientManager.Instance().Client;
			if (!NeedCollectCrashInfo())
				return;

			var files = GetReportCrashes();
			if (files == null || files.Length == 0)
				return;

			if (!client.CrashReportSettings.SendAutomatically)
			{
				bool _need_setup_send_automatically;
				// False means the user declined and nothing is sent; the out flag asks to send
				// automatically from now on.
				var choose = eMessageBoxes.ShowSendCrashReportWindow(out _need_setup_send_automatically);
				if (!choose)
					return;

				if (_need_setup_send_automatically)
					SetupSendAutomaticallySetting();
			}

			SendReportCrashes(files);
		}
		void SetupSendAutomaticallySetting()
		{
			var current_settings = client.CrashReportSettings;
			// Enabled and OnlyWithWifi are copied from the current settings so only
			// SendAutomatically changes.
			var newSettings = new sCrashReportSettings
			{
				Enabled = current_settings.Enabled,
				OnlyWithWifi = current_settings.OnlyWithWifi,
				SendAutomatically = true
			};
			client.SetupCrashReportSettings(newSettings);
		}

		bool NeedCollectCrashInfo()
		{
			if (client == null || client.State != eClientState.INITIALIZED)
				return false;

			return client.CrashReportSettings.Enabled;
		}
		void SendReportCrashes(string[] _files)
		{
			foreach (var path in _files)
			{
				client.ReportCrash(new sCrashReportInfo { PathToDump = path });
			}
		}
		static string[] GetReportCrashes()
		{
			string[] result = null;
			try
			{
				var fullpath = Path.Combine(eClientManager.Instance().WorkPath, DUMP_SOURCE_SUBFOLDER);
				result = Directory.GetFiles(fullpath, DUMP_MASK);
			}
			catch (Exception) { }
			return result;
		}

		public void Start()
		{
			if (!startDelayTimer.Enabled)
				startDelayTimer.Start();
		}
		public void Stop()
		{
			startDelayTimer.Stop();
		}

		protected override void CleanUpManagedResources()
		{
			Stop();

			startDelayTimer.Tick -= Timer_Tick;
			startDelayTimer.Dispose();

			base.CleanUpManagedResources();
		}

		readonly Timer startDelayTimer = new Timer();
	}
}
