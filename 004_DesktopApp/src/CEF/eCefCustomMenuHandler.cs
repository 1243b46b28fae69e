/*
 * Replaces Chromium's native context menu. When menus are off, the menu model is emptied before
 * display. When menus are on, the edit state, misspelled word and spelling suggestions go to the
 * callback, so the host can draw its own menu. RunContextMenu always returns true, so CEF never
 * shows its native menu.
 */
using System;
using System.Collections.Generic;
using CefSharp;

namespace DesktopApp.CEF {

	internal class eCefCustomMenuHandler : IContextMenuHandler {
		
		private readonly bool showContextMenu;
		private readonly Action<ContextMenuEditState, string, List<string>> onRunContextMenu;

		public eCefCustomMenuHandler(bool _showContextMenu, Action<ContextMenuEditState, string, List<string>> _onRunContextMenu) {

			showContextMenu = _showContextMenu;
			onRunContextMenu = _onRunContextMenu;
		}

		public void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model) {
			if(!showContextMenu)
				model.Clear();
		}
		public bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags) {
			
            // No menu command is handled here, so each keeps its default behaviour.
            return false;
		}
		public void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame) { }
		public bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback) {

			if (showContextMenu) {

				onRunContextMenu?.Invoke(parameters.EditStateFlags, parameters.MisspelledWord, parameters.DictionarySuggestions);
			}

			callback.Cancel();
			callback.Dispose();
			
			return true;
		}
	}
}
