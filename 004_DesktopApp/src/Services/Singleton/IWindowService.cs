/*
 * Window service for the splash screen, the main window's startup display, tray hiding, minimizing
 * and bringing it to the top, optionally at given bounds.
 */
using System;

using DesktopApp.ViewModels;
using DesktopApp.Model;
using DesktopApp.UI.Windows;


namespace DesktopApp.Services.Singleton
{
	interface IWindowService : IDisposable
	{
		System.Windows.Window	GetOwnerWindowForMessageBox();

		void					ShowSplashScreen();
		void					ShowMainWindowOnStartup();

		MainVM					MainVM { get; }

		bool					CheckInternalBringing();
		void					HideMainWindowToTray();
		void					BringMainWindowToTop();
		void					BringMainWindowToTop(Bounds bounds);
		void					MinimizeMainWindow();

		ISplashWindow			SplashWindow { get; }
	}
}
