/*
 * Turns the reading browser into a previewer that can be switched to read-only. The download
 * handler's delegate and the key filter both read IsReadOnly live, so toggling it affects the next
 * download and the next key press. SetRequestEntry hands the PDF source to
 * eCefViewerRequestHandler. Dispose clears that entry before the base class tears the browser
 * down.
 */
using System;
using System.Windows.Input;

using CefSharp;

namespace DesktopApp.CEF.Reading.Previewer
{
    internal class eCefViewer : eCefReadingBrowser
    {
        #region Properties
        internal bool IsReadOnly { get; set; }
        #endregion
        #region Construct
        public eCefViewer()
        {
            // The lambda re-reads IsReadOnly on every call rather than capturing its value at
            // construction.
            this.DownloadHandler = new eCefViewerDownloadHandler(() => !IsReadOnly);
            this.RequestHandler = new eCefViewerRequestHandler();
        }
        #endregion

        #region Methods
        public void SetRequestEntry(eCefViewerRequestEntry _requestEntry)
        {
            // If RequestHandler has been replaced by another type, the entry is silently ignored.
            if (this.RequestHandler is eCefViewerRequestHandler handler)
            {
                handler.SetRequestEntry(_requestEntry);
            }
        }
        #endregion

        #region Overrides
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            bool disableKey = false;
            // In read-only mode only paging, Home/End and arrow keys reach the browser. Typing,
            // Delete and shortcuts such as Ctrl+V are swallowed by marking the event handled.
            if (IsReadOnly)
            {
                switch (e.Key)
                {
                    case Key.PageUp:
                    case Key.PageDown:
                    case Key.Home:
                    case Key.End:
                    case Key.Right:
                    case Key.Left:
                    case Key.Down:
                    case Key.Up:
                        disableKey = false;
                        break;
                    default:
                        disableKey = true;
                        break;
                }
            }

            if (disableKey)
            {
                e.Handled = true;
            }
            else
            {
                base.OnPreviewKeyDown(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Clearing the entry first drops the PDF handler's reference to the storage.
            SetRequestEntry(null);
            base.Dispose(disposing);
        }
        #endregion

        #region Internal class

        private class eCefViewerDownloadHandler : IDownloadHandler
        {
            private readonly Func<bool> allowDownload;

            public eCefViewerDownloadHandler(Func<bool> _allowDownload)
            {
                this.allowDownload = _allowDownload;
            }

            /// <summary>
            /// Continue with a null path and showDialog true lets CEF choose the default file name
            /// and show its save dialog.
            /// </summary>
            public void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
            {
                if (downloadItem != null && downloadItem.IsValid && allowDownload() && callback != null)
                {
                    callback.Continue(null, true);
                }
            }
            /// <summary>
            /// Checks again on each progress update, so a download that started before IsReadOnly
            /// was set is cancelled at its next update.
            /// </summary>
            public void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
            {
                if (downloadItem != null && downloadItem.IsValid && !allowDownload() && callback != null)
                {
                    callback.Cancel();
                }
            }

        }
        #endregion
    }
}
