/*
 * The compose page. It puts an editor (eCefComposeBrowser) into browserHost and, when the editor
 * loads, gives the view model its wrapper (eComposeEmailVM.SetBrowser), which from then on owns it.
 * The page in the main window gives its editor only while the email is inline; the page in the
 * pop-out window (IsPopOut) always does. A wrapper handed on and later replaced by another page's
 * has been disposed, so the page then makes a new editor. The editor's context menu commands and
 * its Tab / Shift+Tab keys go to the wrapper and to the view model.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DesktopApp.Behaviours;
using DesktopApp.CEF.Compose;
using DesktopApp.Controls;
using DesktopApp.ViewModels.EmailComposing;

namespace DesktopApp.Views
{
    public partial class ComposeEmailPage : PageTemplate, IDisposable
    {
        private eCefComposeBrowser webBrowser;
        private eCefComposeBrowserWrap cefWrap;
        private bool isWrapHanded;
        private eComposeEmailVM subscribedVM;

        public ComposeEmailPage()
        {
            InitializeComponent();

            CreateBrowser();

            Loaded += ComposeEmailPage_Loaded;
            Unloaded += ComposeEmailPage_Unloaded;
            DataContextChanged += ComposeEmailPage_DataContextChanged;
        }

        /// <summary>
        /// Set on the page that the pop-out window shows.
        /// </summary>
        public bool IsPopOut { get; set; }

        private eComposeEmailVM ViewModel => DataContext as eComposeEmailVM;

        private void CreateBrowser()
        {
            if (webBrowser != null)
            {
                webBrowser.Loaded -= webBrowser_Loaded;
                webBrowser.OnContextMenuAction = null;
            }

            webBrowser = new eCefComposeBrowser
            {
                ContextMenu = (ContextMenu)FindResource("EditorContextMenu")
            };
            webBrowser.InputBindings.Add(new KeyBinding(new BrowserTabCommand(this, false), Key.Tab, ModifierKeys.None));
            webBrowser.InputBindings.Add(new KeyBinding(new BrowserTabCommand(this, true), Key.Tab, ModifierKeys.Shift));
            webBrowser.OnContextMenuAction = OnContextMenuAction;
            webBrowser.Loaded += webBrowser_Loaded;

            cefWrap = new eCefComposeBrowserWrap(webBrowser);
            isWrapHanded = false;
            browserHost.Child = webBrowser;
        }

        private void webBrowser_Loaded(object sender, RoutedEventArgs e)
        {
            TryHandBrowser();
        }

        private void TryHandBrowser()
        {
            eComposeEmailVM vm = ViewModel;
            if (vm == null || vm.IsDisposedOrDisposing || cefWrap == null)
                return;

            if (!IsPopOut && !vm.IsInline)
                return;

            if (isWrapHanded)
            {
                if (vm.Browser == cefWrap)
                    return;

                // Another page's editor took over and this one was disposed with its wrapper.
                CreateBrowser();
                return;
            }

            isWrapHanded = true;
            vm.SetBrowser(cefWrap);
        }

        private void OnContextMenuAction(string _command)
        {
            if (!isWrapHanded || cefWrap == null)
                return;

            switch (_command)
            {
                case "pasteAsPlainText":
                    if (Clipboard.ContainsText())
                        cefWrap.ExecPaste(true, Clipboard.GetText());
                    break;
                default:
                    cefWrap.ExecCommand(_command, false, null);
                    break;
            }
        }

        private void SubjectBox_Loaded(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            textBox.Loaded -= SubjectBox_Loaded;
            new eComposePropertyTabListenerBehaviour().Attach(textBox);
            FollowIsFocused(textBox);
        }

        /// <summary>
        /// The input box of a recipient field (eAddresseeInputCombobox handles its Tab key itself).
        /// </summary>
        private void AddresseeBox_Loaded(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            textBox.Loaded -= AddresseeBox_Loaded;
            FollowIsFocused(textBox);
        }

        /// <summary>
        /// The field turned typed addresses into addressees and left the rest: typing goes on at its end.
        /// </summary>
        private void AddresseeBox_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            var textBox = (TextBox)sender;
            textBox.CaretIndex = textBox.Text.Length;
        }

        /// <summary>
        /// Focuses the field's box whenever its view model is asked to take focus (IFocusable.Focus).
        /// </summary>
        private static void FollowIsFocused(TextBox _textBox)
        {
            if (!(_textBox.DataContext is ComposeMailPropertyVM property))
                return;

            property.PropertyChanged += (s, a) =>
            {
                if (a.PropertyName == nameof(ComposeMailPropertyVM.IsFocused) && property.IsFocused)
                    _textBox.Focus();
            };

            if (property.IsFocused)
                _textBox.Focus();
        }

        #region View model

        private void ComposeEmailPage_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsLoaded)
            {
                Subscribe(ViewModel);
                TryHandBrowser();
            }
        }

        private void ComposeEmailPage_Loaded(object sender, RoutedEventArgs e)
        {
            Subscribe(ViewModel);
        }

        private void ComposeEmailPage_Unloaded(object sender, RoutedEventArgs e)
        {
            Subscribe(null);
        }

        private void Subscribe(eComposeEmailVM _vm)
        {
            if (subscribedVM != null)
                subscribedVM.PropertyChanged -= ViewModel_PropertyChanged;

            subscribedVM = _vm;

            if (subscribedVM != null)
                subscribedVM.PropertyChanged += ViewModel_PropertyChanged;

            UpdateInlineView();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(eComposeEmailVM.IsInline))
            {
                UpdateInlineView();
                TryHandBrowser();
            }
        }

        private void UpdateInlineView()
        {
            bool showCompose = IsPopOut || subscribedVM == null || subscribedVM.IsInline;
            composePanel.Visibility = showCompose ? Visibility.Visible : Visibility.Collapsed;
            poppedOutPanel.Visibility = showCompose ? Visibility.Collapsed : Visibility.Visible;
        }

        #endregion

        /// <summary>
        /// Tab and Shift+Tab in the editor: the view model moves focus to the next or previous field.
        /// </summary>
        private class BrowserTabCommand : ICommand
        {
            private readonly ComposeEmailPage page;
            private readonly bool isShift;

            public BrowserTabCommand(ComposeEmailPage _page, bool _isShift)
            {
                page = _page;
                isShift = _isShift;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) => true;

            public void Execute(object parameter)
            {
                page.ViewModel?.BrowserTabCommand?.Execute(isShift);
            }
        }

        #region IDisposable Support

        private bool isDisposed;

        public void Dispose()
        {
            if (isDisposed)
                return;
            isDisposed = true;

            Subscribe(null);

            // A wrapper given to the view model is the view model's to dispose.
            if (!isWrapHanded)
                cefWrap?.Dispose();

            cefWrap = null;
        }

        #endregion
    }
}
