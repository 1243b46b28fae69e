/*
 * Drives a ChromiumWebBrowser that shows message HTML and fills in embedded images afterwards.
 * loadState moves from NONE to LOADING_MAIN_PAGE when SetHTML starts a load, to LOADED when the
 * main frame finishes LOAD_URL, and back to NONE on Clear. Images that arrive before LOADED are
 * queued in embeddedImagesTasks and flushed through the SetImage script once the page is ready.
 * HTML set before the browser is initialized is kept in requestLoadHtml and replayed on
 * initialization. Browser event handlers marshal onto the WPF dispatcher before they touch this
 * state.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using CefSharp;
using CefSharp.Wpf;

using DesktopApp.Utils;

using MVVM;

namespace DesktopApp.CEF.Reading
{
    internal class eCefReadingBrowserWrap : eDisposableObject, DesktopApp.Interfaces.IReadingBrowser
    {
        #region Constant
        private const string JS_FUNCTION_ADD_IMAGE = "SetImage";
        private const string LOAD_URL = eCefUri.CEF_DUMMY_URL;
        #endregion //Constant

        #region Fields
        private ChromiumWebBrowser browser;
        private string requestLoadHtml;
        private eLOAD_STATE loadState;
        /// <summary>
        /// Pending (id, content) pairs for images added before LOADED, replayed in insertion order.
        /// </summary>
        private readonly List<Tuple<string, string>> embeddedImagesTasks = new List<Tuple<string, string>>();
        #endregion //Fields

        #region State
        private enum eLOAD_STATE
        {
            NONE,
            LOADING_MAIN_PAGE,
            LOADED,
        }
        #endregion
        #region Construct
        public eCefReadingBrowserWrap(ChromiumWebBrowser _browser)
        {

            // Only a live browser that is not yet initialized is adopted, so its initialization
            // event can still be observed. Otherwise browser stays null, and every later call
            // fails CanInteractWithBrowser and does nothing.
            if (_browser != null && !_browser.IsDisposed && !_browser.IsBrowserInitialized)
            {
                this.browser = _browser;
                // The bound object passes accessibility image data back to
                // OnAccessibilityImageGot.
                var boundObject = new eCefReadingBoundObject(OnAccessibilityImageGot);
                this.browser.RegisterJsObjectEx(boundObject);
                this.browser.IsBrowserInitializedChanged += Browser_IsBrowserInitializedChanged;
                this.browser.Unloaded += Browser_Unloaded;
                this.browser.FrameLoadEnd += Browser_FrameLoadEnd;
            }
            else
            {
                return;
            }

        }
        #endregion
        #region Method

        public void SetHTML(string _content)
        {
            if (!this.CanInteractWithBrowser())
            {
                return;
            }
            // Before initialization only the latest content is kept; a pending earlier request is
            // overwritten.
            if (browser.IsBrowserInitialized)
            {
                // State is set before LoadHtmlEx so that FrameLoadEnd can recognize this load.
                loadState = eLOAD_STATE.LOADING_MAIN_PAGE;
                this.browser.LoadHtmlEx(_content);
            }
            else
            {
                requestLoadHtml = _content;
            }

        }
        public void AddEmbeddedImage(string _id, string _content)
        {

            if (!this.CanInteractWithBrowser())
            {
                return;
            }

            // Example: an image added during LOADING_MAIN_PAGE is queued, while the same call
            // after the main frame finished runs SetImage(id, content) at once. In LOADED with no
            // JavaScript context, the image is dropped, not queued.
            switch (loadState)
            {
                case eLOAD_STATE.NONE:
                case eLOAD_STATE.LOADING_MAIN_PAGE:
                    embeddedImagesTasks.Add(new Tuple<string, string>(_id, _content));
                    break;
                case eLOAD_STATE.LOADED:
                    {
                        if (browser.CanExecuteJavascriptInMainFrame)
                        {
                            browser.ExecuteScriptAsync(JS_FUNCTION_ADD_IMAGE, _id, _content);
                        }
                    }
                    break;
            }
        }

        public void Clear()
        {

            if (IsDisposed)
            {
                return;
            }

            embeddedImagesTasks.Clear();
            requestLoadHtml = null;
            // Stop only matters mid-load; in either active state about:blank replaces the shown
            // content. loadState resets to NONE even when the browser can't be reached.
            if (browser != null && browser.IsBrowserInitialized && EnsureBrowserNotDisposed())
            {
                switch (loadState)
                {
                    case eLOAD_STATE.LOADING_MAIN_PAGE:
                        browser.Stop();
                        browser.Load("about:blank");
                        break;
                    case eLOAD_STATE.LOADED:
                        browser.Load("about:blank");
                        break;
                }
            }
            loadState = eLOAD_STATE.NONE;

        }

        private bool EnsureBrowserNotDisposed()
        {
            if (browser is null || browser.IsDisposed)
            {
                return false;
            }
            return true;
        }
        private static void InvokeInUI(Action _action)
        {
            // Dispatcher.Invoke blocks the calling thread until the action has run on the UI
            // thread; when called from the UI thread it runs directly.
            Application.Current.Dispatcher.Invoke(_action);
        }
        #endregion

        #region Events
        private void OnAccessibilityImageGot(string _id, string _data)
        {

            // Forwards only when the browser implements IBrowserAutomation; otherwise the image
            // data is discarded.
            if (!IsDisposedOrDisposing && (this.browser is DesktopApp.Interfaces.IBrowserAutomation accessibilityBrowser))
            {
                accessibilityBrowser.PutImage(_id, _data);
            }
        }

        private void OnSetHTMLDone()
        {
            if (IsDisposedOrDisposing)
            {
                return;
            }
            InvokeInUI(() =>
            {
                if (!CanInteractWithBrowser() || loadState != eLOAD_STATE.LOADING_MAIN_PAGE)
                {
                    return;
                }

                loadState = eLOAD_STATE.LOADED;
                AddEmbeddedImages();

            });
        }


        private void Browser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            if (IsDisposedOrDisposing)
            {
                return;
            }
            InvokeInUI(() =>
            {
                if (!CanInteractWithBrowser() || loadState != eLOAD_STATE.LOADING_MAIN_PAGE)
                {
                    return;
                }

                // Subframes and other URLs don't end the load; only the main frame finishing
                // LOAD_URL moves the state to LOADED.
                if (e.Url == LOAD_URL)
                {
                    if (e.Frame.IsMain)
                    {
                        // LOADED is set before flushing. Otherwise AddEmbeddedImage would queue
                        // each item again into the list being enumerated, which throws.
                        loadState = eLOAD_STATE.LOADED;
                        AddEmbeddedImages();
                    }
                }
            });
        }
        private void AddEmbeddedImages()
        {
            foreach (Tuple<string, string> task in this.embeddedImagesTasks)
            {
                this.AddEmbeddedImage(task.Item1, task.Item2);
            }
            this.embeddedImagesTasks.Clear();
        }
        private void Browser_IsBrowserInitializedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsDisposedOrDisposing)
            {
                return;
            }
            InvokeInUI(() =>
            {
                // The replay only happens on the change to true, and it still passes through
                // SetHTML's checks.
                if ((bool)e.NewValue && this.CanInteractWithBrowser())
                {

                    if (requestLoadHtml != null)
                    {
                        SetHTML(requestLoadHtml);
                    }
                }
            });
        }
        private void Browser_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaching here means a control that is loaded again gets no further load or
            // initialization handling from this wrapper.
            UnSubscribeBrowserEvents();
        }
        private void UnSubscribeBrowserEvents()
        {
            if (browser is null)
            {
                return;
            }
            this.browser.Unloaded -= this.Browser_Unloaded;
            this.browser.FrameLoadEnd -= this.Browser_FrameLoadEnd;
            this.browser.IsBrowserInitializedChanged -= this.Browser_IsBrowserInitializedChanged;
        }
        private bool CanInteractWithBrowser()
        {
            return !IsDisposedOrDisposing && EnsureBrowserNotDisposed();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clear runs while browser is still set so it can stop and blank the page; then handlers
        /// are detached before the browser is disposed and released.
        /// </summary>
        protected override void CleanUpManagedResources()
        {
            this.Clear();
            if (this.browser != null)
            {
                this.UnSubscribeBrowserEvents();
                this.browser.Dispose();
                this.browser = null;
            }
            base.CleanUpManagedResources();
        }
        #endregion
    }
}
