/*
 * Hosts the compose editor as a WPF Chromium control and adapts WPF input to it. Drag-enter turns
 * WPF HTML or Unicode text data into CEF drag data and pushes it straight to the browser host.
 * File drops bypass the editor and go to a DataContext that implements IComposeDraggable.
 * Right-click builds a ComposeMailContextMenuVM from CEF's edit-state flags and the clipboard, and
 * inserts spelling suggestions at the top of the ContextMenu. The suggestions are removed again
 * when that menu's Closed event fires. Menu commands leave the control through
 * OnContextMenuAction, while spelling actions go back to the browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using CefSharp;
using CefSharp.Enums;
using CefSharp.Internals;
using CefSharp.Wpf;
using CefSharp.Wpf.Internals;

using DesktopApp.Interfaces;
using DesktopApp.Utils;
using DesktopApp.ViewModels.EmailComposing.TextFormatting;

using Point = System.Windows.Point;

namespace DesktopApp.CEF.Compose
{
    internal class eCefComposeBrowser : eCefBrowserBase
    {
        #region Properties

        /// <summary>
        /// The same list instance is handed to eComposeRequestHandler in the constructor, so any
        /// entries that handler adds show up here.
        /// </summary>
        public List<string> InvalidEmbeddedLinks { get; }

        public bool IsProcessingDownloadingImages => activeImageRequests.Any();

        #endregion
        #region Fields

        /// <summary>
        /// Tracks only the suggestion items inserted into ContextMenu, so
        /// RemoveSuggestionsFromContextMenu can remove exactly those and leave the fixed menu items
        /// alone.
        /// </summary>
        private readonly List<FrameworkElement> suggestionContextMenuItems;

        private List<string> activeImageRequests;

        #endregion

        #region Events
        /// <summary>
        /// Receives command strings from the context menu view model via
        /// OnRequestContextMenuCommand; when nothing is attached, commands are dropped.
        /// </summary>
        internal Action<string> OnContextMenuAction;
        #endregion
        #region Construct
        public eCefComposeBrowser() : base("about:blank", true, true)
        {
            this.suggestionContextMenuItems = new List<FrameworkElement>();
            activeImageRequests = new List<string>();
            InvalidEmbeddedLinks = new List<string>();
            // Built after the lists exist because the handler receives InvalidEmbeddedLinks by
            // reference.
            this.RequestHandler = new eComposeRequestHandler(this.OnImageRequest, this.OnImageLoadComplete, InvalidEmbeddedLinks);

            // JavascriptDomPaste lets page script run paste commands against the DOM; the white
            // background goes through eColorUtils.ColorToUInt because BackgroundColor takes a
            // uint.
            this.BrowserSettings = new BrowserSettings
            {
                DefaultEncoding = DEFAULT_ENCODING,
                JavascriptDomPaste = CefState.Enabled,
                BackgroundColor = eColorUtils.ColorToUInt(System.Windows.Media.Colors.White)
            };

            // The Closed hook is attached on Loaded, so only a ContextMenu that is set by then
            // gets its suggestion items cleaned up.
            Loaded += ECefComposeBrowser_Loaded;
        }
        #endregion

        /// <summary>
        /// Base handling runs first, then the data is sent to CEF again in rewritten form. HTML
        /// wins over plain text when both are present, files are left to base handling only, and
        /// anything else is refused with DragDropEffects.None.
        /// </summary>
        protected override void OnPreviewDragEnter(DragEventArgs e)
        {
            base.OnPreviewDragEnter(e);

            if (IsInitialized && e.Data.GetDataPresent(DataFormats.Html))
            {
                CefDragDataWrapper dragData = e.GetDragDataWrapper();
                // CF_HTML clipboard text carries a description header ahead of the markup; only
                // the result of GetHTMLContent becomes the fragment.
                dragData.FragmentHtml = eHTMLDataFormatUtils.GetHTMLContent((string)e.Data.GetData(DataFormats.Html));
                this.DoDragEnterInternal(e, dragData);
            }
            else if (IsInitialized && e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                CefDragDataWrapper dragData = e.GetDragDataWrapper();
                dragData.FragmentText = (string)e.Data.GetData(DataFormats.UnicodeText);
                this.DoDragEnterInternal(e, dragData);
            }
            else if (e.Data.GetFormats().Any(i => i == DataFormats.FileDrop))
            {
                //#26683 Compose: Cannot move files using drag and drop.
                //Открыл обработку типа файлов.
                return;
            }
            else
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
        }

        /// <summary>
        /// base.OnPreviewDrop is not called on any path. Files go to
        /// IComposeDraggable.OnRequestDragDrop with true, and DragTargetDragLeave tells CEF the
        /// drag ended so the editor does not insert them itself. Unsupported data is refused and
        /// gets the same leave.
        /// </summary>
        protected override void OnPreviewDrop(System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                if (DataContext is IComposeDraggable drag)
                {
                    //Обработка файлов в mail content
                    string[] list = (string[])e.Data.GetData(DataFormats.FileDrop);
                    drag.OnRequestDragDrop(list, true);
                }

                e.Handled = true;
                this.GetHost().DragTargetDragLeave();
            }
            else if (e.Data.GetDataPresent(DataFormats.Html) || e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                // HTML and text stay unhandled so normal drop routing continues to the browser.
                return;
            }
            else
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                this.GetHost().DragTargetDragLeave();
            }
        }

        /// <summary>
        /// Nothing happens without a ContextMenu. Clipboard state is read when the menu opens, so
        /// the paste items reflect the clipboard at that moment, not when an item is clicked.
        /// </summary>
        protected override void OnRunContextMenu(ContextMenuEditState _state, string _misspelledWord, List<string> _suggestions)
        {
            if (this.ContextMenu != null)
            {
                var viewModel = new ComposeMailContextMenuVM(this.OnRequestContextMenuCommand,
                        () => this.AddToDictionary(_misspelledWord))
                {
                    IsCopyEnabled = _state.HasFlag(ContextMenuEditState.CanCopy),
                    IsCutEnabled = _state.HasFlag(ContextMenuEditState.CanCut),
                    IsSelectallEnabled = _state.HasFlag(ContextMenuEditState.CanSelectAll),
                    IsUndoEnabled = _state.HasFlag(ContextMenuEditState.CanUndo),
                    IsRedoEnabled = _state.HasFlag(ContextMenuEditState.CanRedo),
                    IsPasteAsPlainTextEnabled = Clipboard.ContainsText(),
                    IsPasteEnabled = Clipboard.ContainsText() || Clipboard.ContainsData(DataFormats.Html) || Clipboard.ContainsImage()
                };

                // Suggestions are inserted before the menu opens; for example ["there", "their"]
                // become items at positions 0 and 1, above the fixed items.
                if (_suggestions != null && _suggestions.Any())
                {
                    viewModel.HasSuggestions = true;
                    AddSuggestionsToContextMenu(_suggestions);
                }
                else
                {
                    viewModel.HasSuggestions = false;
                }
                // A null or empty word disables add-to-dictionary; the lambda above captures that
                // same word.
                viewModel.IsAddWordToDictionaryEnabled = !string.IsNullOrEmpty(_misspelledWord);


                this.ContextMenu.DataContext = viewModel;
                this.ContextMenu.IsOpen = true;
            }
        }
        private void AddToDictionary(string _misspelledWord)
        {
            // Skips silently when the CEF browser object is not available.
            var browser = this.GetBrowser();
            if (browser is null)
            {
                return;
            }

            browser.AddWordToDictionary(_misspelledWord);
        }
        private void AddSuggestionsToContextMenu(List<string> _suggestions)
        {
            int index = 0;
            foreach (string suggestion in _suggestions)
            {
                AddSuggestionMenuItemToContextMenu(index, suggestion, Suggestion_Click);
                ++index;
            }
        }
        /// <summary>
        /// Each insertion goes into the live menu and into the tracking list, and must be undone by
        /// RemoveSuggestionsFromContextMenu before the next open, or suggestions pile up.
        /// </summary>
        private MenuItem AddSuggestionMenuItemToContextMenu(int index, string header, RoutedEventHandler clickHandler)
        {
            MenuItem menuItem = new MenuItem() { Header = header };
            menuItem.Click += clickHandler;
            this.suggestionContextMenuItems.Add(menuItem);
            this.ContextMenu.Items.Insert(index, menuItem);
            return menuItem;
        }
        private void Suggestion_Click(object sender, RoutedEventArgs e)
        {
            var browser = this.GetBrowser();
            if (browser is null)
            {
                return;
            }

            // The clicked item's header is the replacement text, so Header must remain the plain
            // suggestion string for this cast to succeed.
            browser.ReplaceMisspelling((string)((MenuItem)sender).Header);
        }
        /// <summary>
        /// The handler is detached before removal so removed items keep no reference to this
        /// control; the list is cleared so the next menu starts with no suggestions.
        /// </summary>
        private void RemoveSuggestionsFromContextMenu()
        {
            foreach (FrameworkElement item in this.suggestionContextMenuItems)
            {
                if (item is MenuItem menuItem)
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
        private void ECefComposeBrowser_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.ContextMenu != null)
            {
                this.ContextMenu.Closed += this.ContextMenu_Closed;
            }
        }
        private void ContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            this.RemoveSuggestionsFromContextMenu();
        }

        /// <summary>
        /// Sends enter and then over at the same point, so CEF has a position immediately, and
        /// disposes the wrapper after both host calls have used it.
        /// </summary>
        private void DoDragEnterInternal(DragEventArgs e, CefDragDataWrapper data)
        {
            e.Handled = true;
            MouseEvent mouseEvent = this.GetMouseEvent(e);
            DragOperationsMask dragOperationsMask = GetDragOperationsMask(e.AllowedEffects);
            this.GetHost().DragTargetDragEnter(data, mouseEvent, dragOperationsMask);
            this.GetHost().DragTargetDragOver(mouseEvent, dragOperationsMask);
            data.Dispose();
        }
        private IBrowserHost GetHost() => this.GetBrowser().GetHost();

        /// <summary>
        /// Maps WPF effects to CEF bits one flag at a time. HasFlag(All) is true only when every
        /// bit of All is set, so Copy|Move gives Copy|Move, Link alone gives Link, and None gives
        /// an empty mask.
        /// </summary>
        private static DragOperationsMask GetDragOperationsMask(DragDropEffects dragDropEffects)
        {

            DragOperationsMask result = 0;
            if (dragDropEffects.HasFlag(DragDropEffects.All))
            {
                result |= DragOperationsMask.Every;
            }

            if (dragDropEffects.HasFlag(DragDropEffects.Copy))
            {
                result |= DragOperationsMask.Copy;
            }

            if (dragDropEffects.HasFlag(DragDropEffects.Move))
            {
                result |= DragOperationsMask.Move;
            }

            if (dragDropEffects.HasFlag(DragDropEffects.Link))
            {
                result |= DragOperationsMask.Link;
            }

            return result;
        }

        /// <summary>
        /// Position is relative to this control and truncated to whole pixels, e.g. (12.8, 40.3)
        /// becomes (12, 40); no modifier flags are sent.
        /// </summary>
        private MouseEvent GetMouseEvent(DragEventArgs e)
        {
            Point position = e.GetPosition(this);
            return new MouseEvent((int)position.X, (int)position.Y, CefEventFlags.None);
        }




        private void OnImageLoadComplete(string _url)
        {
        }

        private void OnImageRequest(string _url)
        {
        }
    }
}
