/*
 * Base for the embedded Chromium browsers. It sets UTF-8 as the default encoding, renders through
 * an interop bitmap handler at Render priority, and installs a menu handler that either empties
 * the context menu or forwards its data to the UI thread. Subclasses override OnRunContextMenu to
 * show their own menu. It also finishes a left click when mouse capture is lost, and it returns
 * the automation peer from a CefSharpEx accessibility handler when one is set.
 */
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using CefSharp;
using CefSharp.Wpf;
using CefSharp.Wpf.Internals;
using CefSharp.Wpf.Rendering;

namespace DesktopApp.CEF
{

	internal class eCefBrowserBase : ChromiumWebBrowser
	{
		protected const string DEFAULT_ENCODING = "UTF-8";
		private bool isLeftMouseButtonDown = false;

		/// <summary>
		/// The parameterless form loads no address and has neither a context menu nor drag and
		/// drop.
		/// </summary>
		public eCefBrowserBase() : this(null, false, false) { }
		public eCefBrowserBase(string _baseAddress, bool _hasContextMenu, bool _allowDrop) : base(_baseAddress) {
			AllowDrop = _allowDrop;
			MenuHandler = new eCefCustomMenuHandler(_hasContextMenu, MenuHandler_RunContextMenu);
			RenderHandler = new CefSharp.Wpf.Rendering.InteropBitmapRenderHandlerEx(System.Windows.Threading.DispatcherPriority.Render);
			BrowserSettings = new BrowserSettings { DefaultEncoding = DEFAULT_ENCODING };
		}

		protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e) {
			
			// Remembered so that a lost capture can still deliver the left-button release to the
			// page.
			isLeftMouseButtonDown = e.LeftButton == System.Windows.Input.MouseButtonState.Pressed;
			base.OnMouseDown(e);
		}

		protected override void OnLostMouseCapture(System.Windows.Input.MouseEventArgs e) {
			
			var browser = GetBrowser();
			if (browser != null) {

				var modifiers = e.GetModifiers();
				var point = e.GetPosition(this);

				if (isLeftMouseButtonDown) {

                    var host = browser.GetHost();
                    if (host != null) {

                        // Sends a left-button release (mouseUp true, one click) at the pointer
                        // position, so the page does not keep treating the button as held.
                        host.SendMouseClickEvent((int)point.X, (int)point.Y, MouseButtonType.Left, true, 1, modifiers);
                    }

                    isLeftMouseButtonDown = false;
                }
            }

			base.OnLostMouseCapture(e);
		}

		protected override AutomationPeer OnCreateAutomationPeer() {
			
			if (AccessibilityHandler is CefSharpEx.AccessibilityHandler cefSharpAccessibilityHandler) {

				AutomationPeer automationPeer = cefSharpAccessibilityHandler.GetAutomationPeer(this);

				return automationPeer;
			}

			return base.OnCreateAutomationPeer();
		}

		protected virtual void OnRunContextMenu(ContextMenuEditState _state, string _misspelledWord, System.Collections.Generic.List<string> _suggestions) { }

		private void MenuHandler_RunContextMenu(ContextMenuEditState _state, string _misspelledWord, System.Collections.Generic.List<string> _suggestions) {
			
			// The menu handler is called on a CEF thread, so the work moves to the WPF dispatcher;
			// spelling suggestions are cut to the first five.
			this.Dispatcher.InvokeAsync(() => this.OnRunContextMenu(_state, _misspelledWord, _suggestions?.Take(5)?.ToList()));
		}
	}
}
