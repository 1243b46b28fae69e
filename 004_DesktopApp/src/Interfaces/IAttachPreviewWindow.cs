/*
 * Contract for a disposable preview window. A caller checks CanPreview for a name, then calls
 * Preview with storage and an owner window, and listens for Closed.
 */
using System;
using System.Windows;

using xClientInterfaces;


namespace DesktopApp.Interfaces
{
	interface IAttachPreviewWindow:IDisposable
	{
		bool		CanPreview				(string _name);
		bool		Preview					(iStorage _storage, string _name, Window _owner, bool _enableCopyPrint);
		void		Close					();

		event EventHandler	Closed;
	}
}
