/*
 * A reading browser for PDFs whose read-only mode refuses downloads and swallows every key except
 * paging and arrow navigation. Each set of IsReadOnly builds a new download handler from the
 * opposite flag, so download permission always follows the current mode.
 */
namespace DesktopApp.CEF
{
	using CefSharp;
	using System.Windows.Input;

	internal class eCEFPDFViewer : eCefReadingBrowser
	{
		#region Members
		private bool isReadOnly;
		internal bool IsReadOnly
		{
			get { return this.isReadOnly; }
			set
			{
				this.isReadOnly = value;
				// Read-only gives allowDownload false, and writable gives true.
				this.DownloadHandler = new eCEF_PDFDownloadHandler(!value);
			}
		}

		/// <summary>
		/// An allowed download continues with no path given and a save dialog shown. When downloads
		/// are not allowed, OnBeforeDownload does nothing and OnDownloadUpdated cancels the item.
		/// </summary>
		private class eCEF_PDFDownloadHandler : IDownloadHandler
		{
			private readonly bool allowDownload;
			public eCEF_PDFDownloadHandler(bool _allowDownload)
			{
				this.allowDownload = _allowDownload;
			}
			public void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
			{
				if (downloadItem != null && downloadItem.IsValid && this.allowDownload && callback != null)
				{
					callback.Continue(null, true);
				}
			}
			public void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
			{
				if (downloadItem != null && downloadItem.IsValid && !this.allowDownload && callback != null)
				{
					callback.Cancel();
				}
			}
		}
		#endregion
		public eCEFPDFViewer() : base()
		{
			// Downloads start allowed; setting IsReadOnly replaces this handler to match.
			this.DownloadHandler = new eCEF_PDFDownloadHandler(!this.IsReadOnly);
		}
		/// <summary>
		/// In read-only mode only PageUp, PageDown, Home, End and the four arrows reach the base
		/// handler. Any other key, such as a letter, is marked handled and goes no further.
		/// </summary>
		protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs _args)
		{
			bool handled = false;

			if (this.IsReadOnly) 
			{
				switch (_args.Key) 
				{
					case Key.PageUp:
					case Key.PageDown:
					case Key.End:
					case Key.Home:
					case Key.Left:
					case Key.Up:
					case Key.Right:
					case Key.Down:
						handled = false;
						break;
					default:
						handled = true;
						break;
				}
			}

			if (handled)
			{
				_args.Handled = true;
				return;
			}
			base.OnPreviewKeyDown(_args);
		}
	}
}
