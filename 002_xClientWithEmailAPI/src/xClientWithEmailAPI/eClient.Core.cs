/*
 * The half of eClient that runs over the core client: its state, the update pump, settings and
 * crash-report settings, and the release of the client.
 */
using System;
using System.Collections.Generic;
using xClientInterfaces;
using xClientWithEmail;
using xClient = xClientWithEmail.iClient;

namespace xClientWithEmailAPI
{
	internal partial class eClient
	{
		public unsafe eClient(Version version, xClient* client)
		{
			this.version = version;
			this.pClient = client;
			this.checkHandlers = new Dictionary<int, CheckEmailsHandler>();
			this.mspStateHandler = new StateChangeHandle(Core.StateListeners.Add(RaiseEvent));
			this.emailAccounts = new eEmailAccounts(this);
			this.cryptomail = new eCryptomail((xClientWithEmail.iCryptomail*)Native.New(Core.Cryptomail));
		}

		internal unsafe CoreClient Core => Native.Get<CoreClient>(pClient);

		public virtual eClientState State => Core?.State ?? eClientState.CLOSED;

		public virtual iSettings Settings
		{
			get
			{
				xClientWithEmail.eSettings settings;
				settings.UseExtraLock = (byte)(Core.Data.UseExtraLock ? 1 : 0);
				settings.DropAuthorizationTimeout = Core.Data.DropAuthorizationTimeout;
				unsafe
				{
					return new eSettings(&settings);
				}
			}
		}

		public virtual iCrashReportSettings CrashReportSettings
		{
			get
			{
				xClientWithEmail.eCrashReportSettings settings;
				settings.Enabled = (byte)(Core.Data.CrashReportEnabled ? 1 : 0);
				settings.OnlyWithWifi = (byte)(Core.Data.CrashReportOnlyWithWifi ? 1 : 0);
				settings.SendAutomatically = (byte)(Core.Data.CrashReportSendAutomatically ? 1 : 0);
				unsafe
				{
					return new eCrashReporterSettings(&settings);
				}
			}
		}

		public virtual void Update() => Core?.Update();

		public virtual void UpdateUIActive() => Core?.UpdateUIActive();

		public virtual void Suspend()
		{
			Logger.Info("> Suspend()");
			Core?.Suspend();
		}

		public virtual void Resume()
		{
			Logger.Info("> Resume()");
			Core?.Resume();
		}

		public virtual void SetupSettings(iSettings settings)
		{
			Logger.Info("> SetupSettings({0})", settings);
			Core?.SetupSettings(settings.UseExtraLock, (xClientWithEmail.eDropAuthorizationTimeout)settings.DropAuthorizationTimeout);
		}

		public virtual void SetupCrashReportSettings(sCrashReportSettings settings)
		{
			Logger.Info("> SetupCrashReportSettings({0})", settings);
			Core?.SetupCrashReportSettings(settings);
		}

		public virtual void ReportCrash(sCrashReportInfo info)
		{
			Logger.Info("> ReportCrash({0})", info);
			Core?.ReportCrash(info);
		}

		internal bool Close() => Core != null && Core.Close();

		private unsafe void ReleaseClient()
		{
			if (isDisposed || pClient == null)
			{
				return;
			}
			isDisposed = true;
			foreach (CheckEmailsHandler handler in checkHandlers.Values)
			{
				handler.Dispose();
			}
			checkHandlers.Clear();
			((IDisposable)emailAccounts).Dispose();
			((IDisposable)cryptomail).Dispose();
			Native.Release(pClient);
			pClient = null;
		}
	}
}
