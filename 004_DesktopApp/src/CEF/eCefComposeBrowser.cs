/*
 * A Chromium browser for composing mail that routes drag-and-drop, a custom WPF context menu with
 * spelling suggestions, and image-request callbacks. HTML or Unicode text dragged in is wrapped as
 * CEF drag data and forwarded to the browser host. Dropped files go to the view model, and any
 * other format is refused. Suggestion menu items are inserted when the menu opens and removed by
 * the Closed handler attached on Loaded. The request handler shares the InvalidEmbeddedLinks list
 * and receives the image callbacks.
 */
namespace DesktopApp.CEF
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using CefSharp;
	using CefSharp.Enums;
	using CefSharp.Handler;
	using CefSharp.Internals;
	using CefSharp.Wpf.Internals;

	using DesktopApp.Interfaces;
	using DesktopApp.Properties;
	using DesktopApp.Utils;
	using DesktopApp.ViewModels.EmailComposing.TextFormatting;
	using DesktopApp.Windows.Controls.RichEdit;

	using MVVM.Commands;

	internal class eCefComposeBrowser : eCefBrowserBase
	{
		#region Members
		/// <summary>
		/// Tracks only the suggestion items this class inserted, so
		/// RemoveSuggestionsFromContextMenu can take out exactly those and unhook their click
		/// handlers.
		/// </summary>
		private readonly List<System.Windows.FrameworkElement> suggestionContextMenuItems;
		private List<string> activeImageRequests;
		#endregion
		/// <summary>
		/// Receives the command string chosen in the context menu, forwarded by
		/// OnRequestContextMenuCommand. When null, commands are dropped.
		/// </summary>
		internal Action<string> OnContextMenuAction;
		public List<string> InvalidEmbeddedLinks { get; }
		public bool IsProcessingDownloadingImages => this.activeImageRequests.Any();
		public eCefComposeBrowser() : base(CefUtils.CEF_EMPTY_PAGE_URL, allowScroll: true, allowDrop: true)
		{
			this.suggestionContextMenuItems = new List<System.Windows.FrameworkElement>();
			this.activeImageRequests = new List<string>();
			this.InvalidEmbeddedLinks = new List<string>();

			// The handler shares the InvalidEmbeddedLinks list instance, so its additions show up
			// here directly.
			this.RequestHandler = new eComposeRequestHandler(this.OnImageRequest, this.OnImageLoadComplete, this.InvalidEmbeddedLinks);
			this.BrowserSettings = new BrowserSettings()
			{
				DefaultEncoding = eCefBrowserBase.DEFAULT_ENCODING,
				BackgroundColor = eColorUtils.ColorToUInt(System.Windows.Media.Colors.White)
			};

			this.Loaded += ECefComposeBrowser_Loaded;
		}
		/// <summary>
		/// HTML is checked before Unicode text, so a drag that carries both is forwarded as HTML.
		/// Both branches require IsInitialized because they talk to the browser host.
		/// </summary>
		protected override void OnPreviewDragEnter(System.Windows.DragEventArgs _args)
		{
			base.OnPreviewDragEnter(_args);

			if (this.IsInitialized && _args.Data.GetDataPresent(System.Windows.DataFormats.Html))
			{
				var dragData = _args.GetDragDataWrapper();
				// The Html data format carries a header ahead of the markup, so the raw string is
				// passed through GetHTMLContent before it becomes the fragment.
				dragData.FragmentHtml = eHTMLDataFormatUtils.GetHTMLContent(((string)_args.Data.GetData(System.Windows.DataFormats.Html)));

				this.DoDragEnterInternal(_args, dragData);
				return;
			}

			if (this.IsInitialized && _args.Data.GetDataPresent(System.Windows.DataFormats.UnicodeText))
			{
				var dragData = _args.GetDragDataWrapper();
				dragData.FragmentText = ((string)_args.Data.GetData(System.Windows.DataFormats.UnicodeText));

				this.DoDragEnterInternal(_args, dragData);
				return;
			}

			// A file drag returns without setting Handled, so the drag goes on and OnPreviewDrop
			// receives the files.
			if (_args.Data.GetFormats().Any(_i => _i == System.Windows.DataFormats.FileDrop))
			{
				return;
			}

			_args.Effects = System.Windows.DragDropEffects.None;
			_args.Handled = true;
		}
		/// <summary>
		/// Files go to the view model, but only when DataContext implements IComposeDraggable; the
		/// event is marked handled in either case. DragTargetDragLeave tells the host the drag is
		/// over, because the page itself never receives this drop.
		/// </summary>
		protected override void OnPreviewDrop(System.Windows.DragEventArgs _args)
		{
			if (_args.Data.GetDataPresent(System.Windows.DataFormats.FileDrop))
			{
				if (this.DataContext is IComposeDraggable viewModel)
				{
					var fileNames = ((string[])_args.Data.GetData(System.Windows.DataFormats.FileDrop));
					viewModel.OnRequestDragDrop(fileNames, true);
				}
				_args.Handled = true;
				this.GetHost().DragTargetDragLeave();

				return;
			}
			else if (_args.Data.GetDataPresent(System.Windows.DataFormats.Html) ||
				_args.Data.GetDataPresent(System.Windows.DataFormats.UnicodeText))
			{
				// perform default behavior
				return;
			}

			_args.Effects = System.Windows.DragDropEffects.None;
			_args.Handled = true;
			this.GetHost().DragTargetDragLeave();
		}
		/// <summary>
		/// Builds a new menu view model on each opening. Copy, cut, select all, undo and redo
		/// follow CEF's edit-state flags. Paste needs text, HTML or a bitmap on the clipboard,
		/// while paste as plain text needs text. Nothing happens when no ContextMenu is assigned.
		/// </summary>
		protected override void OnRunContextMenu(ContextMenuEditState _state, string _misspelledWord, List<string> _suggestions)
		{
			if (this.ContextMenu != null) 
			{
				// The add-to-dictionary callback captures the misspelled word from this particular
				// call.
				var vm = new ComposeMailContextMenuVM(this.OnRequestContextMenuCommand, () => { this.AddToDictionary(_misspelledWord); })
				{
					IsCopyEnabled = _state.HasFlag(ContextMenuEditState.CanCopy),
					IsCutEnabled = _state.HasFlag(ContextMenuEditState.CanCut),
					IsSelectallEnabled = _state.HasFlag(ContextMenuEditState.CanSelectAll),
					IsUndoEnabled = _state.HasFlag(ContextMenuEditState.CanUndo),
					IsRedoEnabled = _state.HasFlag(ContextMenuEditState.CanRedo),
					IsPasteAsPlainTextEnabled = System.Windows.Clipboard.ContainsText(),
					IsPasteEnabled = System.Windows.Clipboard.ContainsText()
						|| System.Windows.Clipboard.ContainsData(System.Windows.DataFormats.Html)
						|| System.Windows.Clipboard.ContainsData(System.Windows.DataFormats.Bitmap)
				};
				// Suggestions are inserted at the top of the menu and stay there until the menu's
				// Closed event removes them.
				if ((_suggestions != null) && _suggestions.Any())
				{
					vm.HasSuggestions = true;
					this.AddSuggestionsToContextMenu(_suggestions);
				}
				else
				{
					vm.HasSuggestions = false;
				}

				// An empty or null misspelled word means the click was not on a misspelling, so
				// add to dictionary is disabled.
				vm.IsAddWordToDictionaryEnabled = !string.IsNullOrEmpty(_misspelledWord);

				this.ContextMenu.DataContext = vm;
				this.ContextMenu.IsOpen = true;
			}
		}
		private void AddToDictionary(string _misspelledWord)
		{
			var browser = this.GetBrowser();
			// GetBrowser can return null before the browser exists, and in that case the action is
			// skipped.
			if (browser == null) return;
			browser.AddWordToDictionary(_misspelledWord);
		}
		/// <summary>
		/// Each suggestion is inserted at its own index. For example, [a, b] puts a at 0 and b at
		/// 1, keeping their order above the existing items.
		/// </summary>
		private void AddSuggestionsToContextMenu(List<string> _suggestions)
		{
			int i = 0;
			foreach (string suggestion in _suggestions)
			{
				this.AddSuggestionMenuItemToContextMenu(i, suggestion, this.Suggestion_Click);
				i++;
			}
		}
		private System.Windows.Controls.MenuItem AddSuggestionMenuItemToContextMenu(int _index, string _header, System.Windows.RoutedEventHandler _clickHandler)
		{
			var newItem = new System.Windows.Controls.MenuItem() { Header = _header };
			newItem.Click += _clickHandler;
			this.suggestionContextMenuItems.Add(newItem);
			this.ContextMenu.Items.Insert(_index, newItem);
			return newItem;
		}
		private void Suggestion_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			var browser = this.GetBrowser();
			if (browser == null) return;

			// The clicked item's header is the suggestion text, and it replaces the misspelled
			// word in the page.
			browser.ReplaceMisspelling((string)((System.Windows.Controls.MenuItem)sender).Header);
		}
		private void RemoveSuggestionsFromContextMenu()
		{
			foreach (var item in this.suggestionContextMenuItems)
			{
				if (item is System.Windows.Controls.MenuItem menuItem)
				{
					menuItem.Click -= this.Suggestion_Click;
				}
				this.ContextMenu.Items.Remove(item);
			}
			this.suggestionContextMenuItems.Clear();
		}
		private void OnRequestContextMenuCommand(string _command)
		{
			this.OnContextMenuAction?.Invoke(_command);
		}
		/// <summary>
		/// Without this hook, suggestion items from earlier openings would stay in the menu and
		/// pile up.
		/// </summary>
		private void ECefComposeBrowser_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
			if (this.ContextMenu != null) 
			{
				this.ContextMenu.Closed += this.ContextMenu_Closed;
			}
		}
		private void ContextMenu_Closed(object sender, System.Windows.RoutedEventArgs e)
		{
			this.RemoveSuggestionsFromContextMenu();
		}

		/// <summary>
		/// Marks the event handled and sends both drag-enter and drag-over to the host at the
		/// pointer position. The wrapper is disposed once the host has been told.
		/// </summary>
		private void DoDragEnterInternal(System.Windows.DragEventArgs e, CefDragDataWrapper _data)
		{
			e.Handled = true;
			var mouseEvent = this.GetMouseEvent(e);
			var dragOperationsMask = GetDragOperationsMask(e.AllowedEffects);
			this.GetHost().DragTargetDragEnter(_data, mouseEvent, dragOperationsMask);
			this.GetHost().DragTargetDragOver(mouseEvent, dragOperationsMask);
			_data.Dispose();
		}
		private IBrowserHost GetHost()
		{
			return this.GetBrowser().GetHost();
		}
		/// <summary>
		/// Maps WPF drop effects to CEF operation flags one bit at a time. Copy|Link gives
		/// Copy|Link. All, which contains Copy, Move and Scroll, gives Every plus Copy and Move.
		/// </summary>
		private static DragOperationsMask GetDragOperationsMask(System.Windows.DragDropEffects dragDropEffects)
		{
			DragOperationsMask result = DragOperationsMask.None;

			if (dragDropEffects.HasFlag(System.Windows.DragDropEffects.All))
			{
				result |= DragOperationsMask.Every;
			}

			if (dragDropEffects.HasFlag(System.Windows.DragDropEffects.Copy))
			{
				result |= DragOperationsMask.Copy;
			}

			if (dragDropEffects.HasFlag(System.Windows.DragDropEffects.Move))
			{
				result |= DragOperationsMask.Move;
			}

			if (dragDropEffects.HasFlag(System.Windows.DragDropEffects.Link))
			{
				result |= DragOperationsMask.Link;
			}

			return result;
		}
		/// <summary>
		/// The position is relative to this control and truncated to whole pixels; no modifier
		/// flags are passed.
		/// </summary>
		private MouseEvent GetMouseEvent(System.Windows.DragEventArgs e)
		{
			var mousePos = e.GetPosition(this);
			return new MouseEvent((int)mousePos.X, (int)mousePos.Y, CefEventFlags.None);
		}
		private void OnImageLoadComplete(string _url)
		{
		}
		private void OnImageRequest(string _url)
		{
		}
	}
}
