/*
 * Polls the Windows last-input time once a second and calls UpdateUIActive on the mail client
 * whenever that time has moved past the last value seen. The baseline is read at construction, and
 * Start and Stop only control the timer.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using xWinInterop;

using DesktopApp.Model;
using MVVM;

namespace DesktopApp.Services
{	
	class eIdleCheckerService : eDisposableObject, IIdleCheckerService
	{
		public eIdleCheckerService()
		{
			timer.Interval = 1000;
			timer.Tick += Timer_Tick;
			lastUserActivity = GetLastInputTime();
		}
		
		void Timer_Tick(object sender, EventArgs e)
		{
			uint tick = 0;
			try
			{
				tick = GetLastInputTime();
			}
			catch (System.ComponentModel.Win32Exception)
			{
				// A failed read skips this tick and keeps the previous baseline.
				return;
			}

			// Only a newer input time counts; the baseline advances even when no client exists
			// yet.
			if (tick > lastUserActivity)
			{
				lastUserActivity = tick;
				var client = eClientManager.Instance().Client;
				if (client == null)
					return;
				client.UpdateUIActive();
			}
		}

		//https://www.pinvoke.net/default.aspx/user32.getlastinputinfo
		uint GetLastInputTime()
		{
			//The GetTickCount function retrieves the number of milliseconds that have elapsed since the system was started, up to 49.7 days.
			User32.LASTINPUTINFO lastInputInfo = new User32.LASTINPUTINFO();
			// cbSize must hold the struct size before the call.
			lastInputInfo.cbSize = (uint)Marshal.SizeOf(lastInputInfo);
			if (!User32.GetLastInputInfo(ref lastInputInfo))
				throw new System.ComponentModel.Win32Exception(Win32Error.GetLastError().ToString());

			return lastInputInfo.dwTime;
		}

		public void Start()
		{
			if (timer.Enabled)
				return;
			timer.Start();
		}
		public void Stop()
		{
			timer.Stop();
		}

		protected override void CleanUpManagedResources()
		{
			timer.Tick -= Timer_Tick;
			Stop();
			timer.Dispose();

			base.CleanUpManagedResources();
		}

		uint lastUserActivity;

		readonly Timer timer = new Timer();
	}
}
