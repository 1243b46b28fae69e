/*
 * Main window contract. Loaded, WindowState, Closed, Dispatcher, Topmost, DataContext, position,
 * size, Show and Activate share names with WPF Window members, so a Window subclass fits them.
 * Tray and bring-to-top methods are added, and display affinity comes from IDisplayAffinity.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using DesktopApp.Interfaces;

namespace DesktopApp.UI.Windows
{
	interface IMainWindow : IDisplayAffinity
	{
		event RoutedEventHandler			Loaded;
		WindowState							WindowState { get; set; }
		event EventHandler					Closed;
		Dispatcher							Dispatcher { get; }

		void								HideToTray();
		bool								CheckInternalBringing();
		void								BringToTop();
		bool								Topmost { get; set; }
		void								ShowMinimized();

		object								DataContext { get; set; }

		double								Left { get; set; }
		double								Top { get; set; }
		double								Width { get; set; }
		double								Height { get; set; }

		void								Show();

		bool								Activate();
	}
}
