/*
 * Splash window contract with show and close, and events asking for minimize or close.
 */
using System;
using System.Windows.Threading;

namespace DesktopApp.UI.Windows
{
	interface ISplashWindow
	{
		Dispatcher				Dispatcher { get; }

		void					Show();
		void					Close();

		event EventHandler		RequestMinimize;
		event EventHandler		RequestClose;
	}
}
