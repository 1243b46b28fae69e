/*
 * Wraps the embedded reading browser once at construction, gives that wrapper to the page's view
 * model when the browser loads, copies each attachment menu's visibility into its attachment view
 * model, and releases the wrapper at most once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DesktopApp.CEF.Reading;
using DesktopApp.ViewModels;

namespace DesktopApp.Views {
	/// <summary>
	/// Interaction logic for ShowSecureEmailPage.xaml
	/// </summary>
	public partial class ShowSecureEmailPage : Controls.PageTemplate, IDisposable {
		private eCefReadingBrowserWrap cefWrap;

		public ShowSecureEmailPage() {
			InitializeComponent();

			cefWrap = new eCefReadingBrowserWrap(webBrowser);
		}

		private void webBrowser_Loaded(object sender, RoutedEventArgs e) {
			// After disposal the wrapper is null, so a later load passes nothing on; a DataContext
			// of another type is skipped too.
			if (null != cefWrap) {
				(DataContext as ShowSecureEmailVM)?.SetBrowser(cefWrap);
			}
		}

		private void AttachContextMenu_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
			var emailAttachmentVM = ((ContextMenu) sender).DataContext;
			((eEmailAttachmentVM) emailAttachmentVM).IsContextMenuOpen = (bool) e.NewValue;
		}

		#region IDisposable Support

		private bool isDisposed = false;

		protected virtual void Dispose(bool disposing) {
			if (!isDisposed) {
				// Only an explicit Dispose call releases the wrapper; the finalizer path just
				// drops the reference.
				if (disposing) {
					cefWrap?.Dispose();
				}

				cefWrap = null;

				isDisposed = true;
			}
		}

		~ShowSecureEmailPage() {
			Dispose(false);
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
