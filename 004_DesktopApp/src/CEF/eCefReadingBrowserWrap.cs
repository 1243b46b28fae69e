/*
 * Drives a ChromiumWebBrowser through loading HTML and then injecting embedded images once the
 * page is ready. A three-state machine governs it. SetHTML moves to LOADING_MAIN_PAGE, or parks
 * the HTML until the browser initializes. Either the bound object's set-HTML callback or the main
 * frame finishing the dummy URL then moves to LOADED, which flushes queued images through a
 * JavaScript function. Event handlers hop to the UI dispatcher before checking state, and Clear
 * resets everything to NONE.
 */
namespace DesktopApp.CEF
{
	using CefSharp;
	using CefSharp.Wpf;
	using DesktopApp.Interfaces;
	using DesktopApp.Utils;
	using MVVM;
	using MVVM.Utils;
	using System;
	using System.Collections.Generic;
	using System.Windows;

	internal class eCefReadingBrowserWrap : eDisposableObject, IReadingBrowser
	{
		#region Members
		private const string JS_FUNCTION_ADD_IMAGE = "setBase64ToImg";
		/// <summary>
		/// Holds (id, content) pairs requested before the page reached LOADED. AddEmbeddedImages
		/// flushes them in order.
		/// </summary>
		private readonly List<Tuple<string, string>> embeddedImagesTasks = new List<Tuple<string, string>>();

		private ChromiumWebBrowser browser;
		/// <summary>
		/// HTML requested before the browser initialized, replayed by
		/// Browser_IsBrowserInitializedChanged. A later call before initialization overwrites an
		/// earlier one.
		/// </summary>
		private string requestLoadHtml;
		private eLOAD_STATE loadState;
		private enum eLOAD_STATE
		{
			NONE,
			LOADING_MAIN_PAGE,
			LOADED
		}
		#endregion
		public eCefReadingBrowserWrap(ChromiumWebBrowser _browser)
		{
			// Only a live browser that is not yet initialized is taken. Otherwise browser stays
			// null and every later call returns early through CanInteractWithBrowser.
			if (_browser == null || _browser.IsDisposed || _browser.IsBrowserInitialized) return;

			this.browser = _browser;
			var boundObject = new eCefReadingBoundObject(this.browser, null, this.OnSetHTMLDone, this.OnAccessibilityImageGot);
			this.browser.RegisterJsObjectEx(boundObject);
			this.browser.IsBrowserInitializedChanged += this.Browser_IsBrowserInitializedChanged;
			this.browser.Unloaded += this.Browser_Unloaded;
			this.browser.FrameLoadEnd += this.Browser_FrameLoadEnd;
		}
		
		public void SetHTML(string _content)
		{
			if (!this.CanInteractWithBrowser())
			{
				return;
			}

			if (this.browser.IsBrowserInitialized)
			{
				this.loadState = eLOAD_STATE.LOADING_MAIN_PAGE;
				this.browser.LoadHtmlEx(_content);
				return;
			}

			this.requestLoadHtml = _content;
		}
		public void AddEmbeddedImage(string _id, string _content)
		{
			if (!this.CanInteractWithBrowser())
			{
				return;
			}

			// In the NONE and LOADING_MAIN_PAGE states the image is queued. In LOADED it is sent
			// straight to the page, and it is silently dropped if the main frame cannot run
			// JavaScript yet.
			switch (this.loadState)
			{
				case eLOAD_STATE.NONE:
				case eLOAD_STATE.LOADING_MAIN_PAGE:
					this.embeddedImagesTasks.Add(new Tuple<string, string>(_id, _content));
					break;
				case eLOAD_STATE.LOADED:
					if (this.browser.CanExecuteJavascriptInMainFrame)
					{
						this.browser.ExecuteScriptAsync(JS_FUNCTION_ADD_IMAGE, _id, _content);
					}
					break;
			}
		}
		public void Clear()
		{
			if (this.IsDisposed)
				return;

			this.embeddedImagesTasks.Clear();
			this.requestLoadHtml = null;

			// Only a page that is loading or loaded is stopped or replaced with a blank page. The
			// state then returns to NONE, so images added afterwards queue again.
			if (this.browser != null && this.browser.IsBrowserInitialized && this.EnsureBrowserNotDisposed())
			{
				switch (this.loadState)
				{
					case eLOAD_STATE.LOADING_MAIN_PAGE:
						this.browser.Stop();
						this.browser.Load("about:blank");
						break;
					case eLOAD_STATE.LOADED:
						this.browser.Load("about:blank");
						break;
				}
			}

			this.loadState = eLOAD_STATE.NONE;
		}
		#region Internal methods

		private bool EnsureBrowserNotDisposed()
		{
			if (this.browser == null || this.browser.IsDisposed) return false;
			return true;
		}

		/// <summary>
		/// Dispatcher.Invoke blocks the caller until the action has run on the UI thread, so
		/// handlers raised on other threads touch state and the browser there.
		/// </summary>
		private static void InvokeInUI(Action _action)
		{
			Application.Current.Dispatcher.Invoke(_action);
		}

		#endregion

		#region Events

		private void OnAccessibilityImageGot(string _id, string _data)
		{
			if (this.IsDisposedOrDisposing) return;

			if (this.browser is IBrowserAutomation browserAutomation)
			{
				browserAutomation.PutImage(_id, _data);
			}
		}

		/// <summary>
		/// This callback and Browser_FrameLoadEnd can both complete a load. The LOADING_MAIN_PAGE
		/// check lets only the first one flush images; the second sees LOADED and returns.
		/// </summary>
		private void OnSetHTMLDone()
		{
			if (this.IsDisposedOrDisposing) return;

			InvokeInUI(() =>
			{
				if (!this.CanInteractWithBrowser() || this.loadState != eLOAD_STATE.LOADING_MAIN_PAGE)
				{
					return;
				}
				this.loadState = eLOAD_STATE.LOADED;

				this.AddEmbeddedImages();
			});
		}

		/// <summary>
		/// Has the same value as CefUtils.CEF_DUMMY_URL.
		/// </summary>
		private const string LOAD_URL = "http://pridetia.com/_________dummy_url__________/";
		private void Browser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
		{
			if (this.IsDisposedOrDisposing) return;

			InvokeInUI(() =>
			{
				if (!this.CanInteractWithBrowser() || this.loadState != eLOAD_STATE.LOADING_MAIN_PAGE)
				{
					return;
				}
				// Only the main frame finishing at LOAD_URL counts; sub-frames and other URLs
				// leave the state unchanged.
				if (e.Url == LOAD_URL && e.Frame.IsMain)
				{
					this.loadState = eLOAD_STATE.LOADED;
					this.AddEmbeddedImages();
				}
			});
		}

		/// <summary>
		/// The state is already LOADED here, so AddEmbeddedImage runs each queued image instead of
		/// requeuing it, and the list is emptied afterwards.
		/// </summary>
		private void AddEmbeddedImages()
		{
			foreach (var task in this.embeddedImagesTasks)
			{
				this.AddEmbeddedImage(task.Item1, task.Item2);
			}
			this.embeddedImagesTasks.Clear();
		}

		private void Browser_IsBrowserInitializedChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.IsDisposedOrDisposing) return;

			InvokeInUI(() =>
			{
				if ((bool)e.NewValue && this.CanInteractWithBrowser() && this.requestLoadHtml != null)
				{
					this.SetHTML(this.requestLoadHtml);
				}
			});
		}

		private void Browser_Unloaded(object sender, RoutedEventArgs e)
		{
			this.UnSubscribeBrowserEvents();
		}
		private void UnSubscribeBrowserEvents()
		{
			if (this.browser == null) return;

			this.browser.Unloaded -= this.Browser_Unloaded;
			this.browser.FrameLoadEnd -= this.Browser_FrameLoadEnd;
			this.browser.IsBrowserInitializedChanged -= this.Browser_IsBrowserInitializedChanged;
		}
		#endregion
		private bool CanInteractWithBrowser()
		{
			return !this.IsDisposedOrDisposing && this.EnsureBrowserNotDisposed();
		}
		/// <summary>
		/// Clear runs while the browser is still set, so a loading page is stopped before the
		/// events are unhooked and the browser is disposed.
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
		}
	}
}
