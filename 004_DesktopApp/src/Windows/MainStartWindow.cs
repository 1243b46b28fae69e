/*
 * Hosts the main WPF window, which can hide into a tray icon, and the static entry points that
 * turn dropped links, start-up arguments and web-socket commands into page navigation. Commands
 * parsed by ClientModelController go to TryHandleLobbyCommand, which queues steps such as adding
 * an email account, adding or authorizing an RD account, composing, sending and replying over the
 * web socket. RunActions runs these steps one by one, and each step calls back with its result to
 * start the next. Input that is not a lobby command goes to ShowMail, which picks a secure-email
 * page from the stored credentials. The isInternalBringing flag is shared by closing, restoring
 * and hiding so these paths do not re-enter each other.
 */
using DesktopApp.CEF;
using DesktopApp.Controls;
using DesktopApp.Enums;
using DesktopApp.Extensions;
using DesktopApp.Interfaces;
using DesktopApp.Model;
using DesktopApp.Navigation;
using DesktopApp.Services;
using DesktopApp.Services.Singleton;
using DesktopApp.Structs;
using DesktopApp.UI.Localization;
using DesktopApp.UI.Windows;
using DesktopApp.Utils;
using DesktopApp.ViewModels;
using DesktopApp.ViewModels.EmailAccount.Add;
using DesktopApp.ViewModels.EmailComposing;
using DesktopApp.ViewModels.RD.Add;
using DesktopApp.ViewModels.RD.Authorization;
using DesktopApp.Views;
using DesktopApp.Views.EmailAdd;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Threading;
using WpfUIHelpers.Utils;
using WpfUIHelpers.Windows;
using xClientInterfaces;
using xWinInterop;
using DragEventArgs = System.Windows.DragEventArgs;
using DragDropEffects = System.Windows.DragDropEffects;

namespace DesktopApp.Windows
{
    /// <summary>
    /// Interaction logic for MainStartWindow.xaml
    /// </summary>
    public partial class MainStartWindow : eFluentWindow, IDisplayAffinity, IMainWindow
    {
        #region PrivateMembers

        /// <summary>
        /// Backing field for the Logger property, created on first use.
        /// </summary>
        private static iLogger logger;

        /// <summary>
        /// Created hidden in InitializeVariables. Its Visible flag also marks tray (hidden) mode:
        /// HitTest, OnClosing, BringToTop and Minimize all branch on it.
        /// </summary>
        private NotifyIcon notifyIcon = null;

        /// <summary>
        /// Cached display affinity, so SetWindowDisplayAffinity can skip the native call when
        /// nothing changes.
        /// </summary>
        private User32.DisplayAffinity currentDisplayAffinity = 0;

        /// <summary>
        /// Caption element checked in HitTest, so clicks on it stay in the client area instead of
        /// starting a caption drag.
        /// </summary>
        private Visual backButton;

        /// <summary>
        /// Computed once in OnDragEnter and reused by OnDragOver and OnDrop, so the link is not
        /// parsed again for each drag-over event.
        /// </summary>
        private bool allowDrag;

        /// <summary>
        /// Re-entrance guard. BringToTop and HideToTray return early while it is set. It also tells
        /// OnClosing that the close came from the tray menu and must not become a hide-to-tray.
        /// </summary>
        private bool isInternalBringing;

        private ILocalizationService localizationManager;

        #endregion

        #region Commands

        /// <summary>
        /// Command names are compared against the lower-cased command in TryHandleLobbyCommand, so
        /// they must stay in lower case or their case will never match.
        /// </summary>
        private const string CMD_VERSION = @"swc://v1_version";
        private const string CMD_SERVICES = @"swc://v1_services";
        private const string CMD_TRYLOGIN = @"swc://v1_trylogin";
        private const string CMD_LOGIN = @"swc://v1_login";
        private const string CMD_COMPOSE = @"swc://v1_compose";
        private const string CMD_SEND = @"swc://v1_send";

        /// <summary>
        /// Argument key holding the web-socket session Guid. OnCommandGot adds it so the handlers
        /// can answer the session that sent the command.
        /// </summary>
        private const string ARG_SESSION = @"session";
        private const string ARG_ACCOUNT = @"account";
        private const string ARG_SERVICE = @"service";

        private const string ARG_SUBJECT = @"subject";
        private const string ARG_BODY = @"body";

        /// <summary>
        /// Recipient keys hold string arrays, read both by TryComposeEmail and TrySendEmail.
        /// </summary>
        internal const string ARG_TO = @"to";
        internal const string ARG_CC = @"cc";
        internal const string ARG_BCC = @"bcc";

        /// <summary>
        /// Argument key holding a Bounds value that is passed to BringMainWindowToTop when the
        /// window is raised.
        /// </summary>
        internal const string ARG_BOUNDS = @"bounds";

        #endregion

        /// <summary>
        /// Fetches the logger for the main-window log type only on first access and keeps it in the
        /// static field.
        /// </summary>
        private static iLogger Logger => logger ?? (logger = LogManager.GetLogger(eUILogType.MAIN_WINDOW));

        /// <summary>
        /// Static so the static command handlers can show pages. It is assigned when the window is
        /// built, so handlers that navigate need a constructed window.
        /// </summary>
        internal static INavigator Navigator;

        /// <summary>
        /// The localization service must be set before InitializeVariables, because that method
        /// builds the tray menu from localized strings right away.
        /// </summary>
        public MainStartWindow(ILocalizationService _localizationService)
        {
            localizationManager = _localizationService;
            InitializeComponent();
            InitializeVariables();
        }

        /// <summary>
        /// Wires the navigator and caption back button, creates the tray icon hidden, and builds
        /// its menu once before subscribing to culture changes.
        /// </summary>
        private void InitializeVariables()
        {
            // Publishes this window's navigation control to the static Navigator used by every
            // static handler below.
            Navigator = pgNavigate;
            SetCaptionBackButton(captionBackButton);
            // The icon image is not loaded here. TryCreateNotifyIcon loads it the first time
            // hidden mode is entered.
            notifyIcon = new NotifyIcon()
            {
                Visible = false,
                Text = Title,
            };

            // Builds the context menu immediately, so the tray icon has Restore and Close entries
            // even if the culture never changes.
            Localization_CultureChanged(this, EventArgs.Empty);
            localizationManager.CultureChanged += Localization_CultureChanged;

            notifyIcon.DoubleClick += NotifyIcon_DoubleClick;
        }

        #region Overrides

        /// <summary>
        /// The window handle only exists from this point on, so the current affinity can be read
        /// only now.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // If the native query fails, the cache falls back to None, so a later request for None
            // is treated as already applied.
            currentDisplayAffinity = User32.GetWindowDisplayAffinity(Handle, out User32.DisplayAffinity affinity) ? affinity : User32.DisplayAffinity.None;
        }

        /// <summary>
        /// Override to control the window resizing
        /// </summary>
        protected override WinUser.HT HitTest(Rect _windowPosition, Point _mousePosition, Point _mouseToWindowPos)
        {
            // Only the caption case is changed. Resize borders and other hit areas from the base
            // class are returned as they are.
            WinUser.HT result = base.HitTest(_windowPosition, _mousePosition, _mouseToWindowPos);
            if (result == WinUser.HT.CAPTION)
            {
                // The back button check requires the DataContext to be both a MainVM and an
                // INavigationPage that can go back.
                if (DataContext is MainVM vm)
                {
                    // Back button
                    if (DataContext is INavigationPage page && page.CanGoBack && VisualTreeHelper.HitTest(backButton, _mouseToWindowPos) != null)
                    {
                        // Reporting client area here lets the back button get the mouse click
                        // instead of the window starting a caption drag.
                        return WinUser.HT.CLIENT;
                    }

                    // In tray mode the caption reports as client area, so the window cannot be
                    // dragged by its title bar.
                    return notifyIcon.Visible ? WinUser.HT.CLIENT : WinUser.HT.CAPTION;
                }

                // The same tray-mode rule applies when the DataContext is not a MainVM.
                return notifyIcon.Visible ? WinUser.HT.CLIENT : WinUser.HT.CAPTION;
            }

            return result;
        }

        /// <summary>
        /// Accepts a drag only when it carries Unicode text and starts over something that is not
        /// inside a Chromium browser control, and the client manager turns the text into a valid
        /// link.
        /// </summary>
        private bool CanProcessDragEvent(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.DataFormats.UnicodeText))
            {
                // Avoid conflict with Chromium control
                HitTestResult hitTest = VisualTreeHelper.HitTest(this, e.GetPosition(this));
                // A null hit or a hit inside an eCefBrowserBase rejects the drag, leaving that
                // control free to handle its own drops.
                if (hitTest != null && hitTest.VisualHit != null && hitTest.VisualHit.FindAncestor<eCefBrowserBase>() == null)
                {
                    // The text is parsed here only to validate it. OnDrop reads it again to open
                    // it.
                    string sLink = (string)e.Data.GetData(System.Windows.DataFormats.UnicodeText);
                    iStealthLink link = eClientManager.Instance().ClientManager.CreateLink(sLink);
                    if (link != null && link.IsValid)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Sets allowDrag for the whole drag operation. A rejected drag shows the "no drop" cursor.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            // The drag is evaluated once at entry. Moving the pointer over the browser control
            // later does not change the decision.
            allowDrag = CanProcessDragEvent(e);

            if (allowDrag)
            {
                return;
            }

            // Effects are left untouched for an accepted drag, so the base class setting stays in
            // effect.
            e.Effects = DragDropEffects.None;
        }

        /// <summary>
        /// Reuses the decision made in OnDragEnter.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (allowDrag)
            {
                return;
            }

            e.Effects = DragDropEffects.None;
        }

        /// <summary>
        /// An accepted drop is handed to the same path as an IPC link: it is stored in
        /// App.CurrentEx.IPCLink and then processed.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);

            if (allowDrag)
            {
                string s = (string)e.Data.GetData(System.Windows.DataFormats.UnicodeText);
                // OnGotIPCLink reads this value and clears it in its finally block, whatever the
                // outcome.
                App.CurrentEx.IPCLink = s;
                OnGotIPCLink();
                return;
            }

            e.Effects = DragDropEffects.None;
        }

        /// <summary>
        /// Decides between a real close, a cancelled close and turning the close into hide-to-tray.
        /// The navigator is disposed only when the window will really close.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            var vm = DataContext as MainVM;

            // A close from the tray menu runs the explorer-closing command only while a compose
            // wrapper is registered. A close from the window frame always runs it. The command may
            // set e.Cancel.
            if (isInternalBringing)
            {
                var ewa = eComposeEmailVM_Manager.GetInstance();
                var wrapper = ewa.Wrappers.FirstOrDefault();
                if (wrapper != null)
                {
                    // Passing the event args lets the command cancel the close, for example when
                    // the user keeps a draft.
                    vm?.ExplorerClosingCommand?.Execute(e);
                }
            }
            else
            {
                vm?.ExplorerClosingCommand?.Execute(e);
            }

            // In tray mode, closing the window frame only hides it. A close from the tray menu
            // (isInternalBringing set) really closes.
            if (!e.Cancel && notifyIcon.Visible && !isInternalBringing)
            {
                // The flag is raised around the back step so that BringToTop or HideToTray called
                // during it return early. It is lowered again before HideToTray, which checks the
                // same flag.
                isInternalBringing = true;
                vm?.GoBackCommand?.Execute(null);
                isInternalBringing = false;
                HideToTray();
                e.Cancel = true;
            }

            // Disposing the navigator here, and not when the close is cancelled, keeps pages
            // usable while the window stays alive.
            if (!e.Cancel)
            {
                pgNavigate.Dispose();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Hides the tray icon and detaches from the localization service, dropping the reference
        /// so the handler cannot run again.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // Making the icon invisible removes it from the notification area when the window
            // closes.
            if (notifyIcon.Visible)
            {
                notifyIcon.Visible = false;
            }

            if (localizationManager != null)
            {
                localizationManager.CultureChanged -= Localization_CultureChanged;
                localizationManager = null;
            }

            base.OnClosed(e);
        }

        #endregion

        #region Private

        /// <summary>
        /// Loads the tray icon image once. Later calls see a non-null Icon and return at once.
        /// </summary>
        private void TryCreateNotifyIcon()
        {
            if (notifyIcon.Icon != null)
            {
                return;
            }

            // The stream is disposed after the Icon is built from it.
            using (var s = ResourceHelper.GetResourceStream("pridetia-icon.ico"))
            {
                notifyIcon.Icon = new System.Drawing.Icon(s);
            }
        }

        /// <summary>
        /// Rebuilds the tray context menu with titles localized for the current culture. Restore
        /// reuses the double-click handler.
        /// </summary>
        private void Localization_CultureChanged(object sender, EventArgs e)
        {
            // A null service means the window has already closed. The handler is detached in
            // OnClosed at the same time.
            if (localizationManager == null)
            {
                throw new NullReferenceException("localizationManager can not be null");
            }

            var restoreTitle = localizationManager.Localize("NotifyIcon_RestoreTitle");
            var closeTitle = localizationManager.Localize("NotifyIcon_CloseTitle");
            // A new menu replaces the old one on each culture change, so the entries never pile
            // up.
            notifyIcon.ContextMenu = new ContextMenu(
                new MenuItem[]
                {
                    new MenuItem(restoreTitle, NotifyIcon_DoubleClick)
                    {
                        // The default item is drawn in bold and matches what a double-click on the
                        // icon does.
                        DefaultItem = true,
                    },
                    new MenuItem("-"),
                    new MenuItem(closeTitle, NotifyIcon_CloseClick),
                });
        }

        /// <summary>
        /// Raises isInternalBringing during Close so OnClosing treats this as a real exit and not
        /// as hide-to-tray. The finally block clears the flag even if closing throws.
        /// </summary>
        private void NotifyIcon_CloseClick(object sender, EventArgs e)
        {
            try
            {
                isInternalBringing = true;
                Close();
            }
            finally
            {
                isInternalBringing = false;
            }
        }

        /// <summary>
        /// Double-click and the Restore menu item both lead to Restore.
        /// </summary>
        private void NotifyIcon_DoubleClick(object sender, EventArgs e) => Restore();

        /// <summary>
        /// Leaves hidden mode, shows the start page if nothing has been navigated to yet, then
        /// raises the window.
        /// </summary>
        internal void Restore()
        {
            Logger.Info("Restore UI");
            SetHiddenMode(false);
            // After a hidden start no page was shown: the start page comes, as after a normal start,
            // and the navigator's first load leaves the command line alone.
            if (pgNavigate.ActivePage == null)
            {
                ShowStartPage(this);
            }
            // BringToTop makes the window visible and not minimized, which SetHiddenMode(false)
            // does not do on its own.
            BringToTop();
        }

        /// <summary>
        /// Switches between tray mode and normal mode, and mirrors the state into
        /// MainVM.IsHiddenMode, which the command handlers check.
        /// </summary>
        internal void SetHiddenMode(bool hiddenMode)
        {
            // Entering hidden mode loads the tray icon if needed and shows it before the window
            // disappears from the taskbar, so the app stays reachable.
            if (hiddenMode)
            {
                Visibility = Visibility.Hidden;
                WindowState = WindowState.Minimized;
                ShowInTaskbar = false;
                TryCreateNotifyIcon();
                notifyIcon.Visible = true;
                sideBar.HideSideBar();
            }
            else
            {
                // Leaving hidden mode does not change Visibility or WindowState. Callers such as
                // Restore use BringToTop for that.
                notifyIcon.Visible = false;
                sideBar.ShowSideBar();
                ShowInTaskbar = true;
            }

            // Only a MainVM DataContext gets the flag. Any other DataContext is left alone.
            if (DataContext is MainVM vm)
            {
                vm.IsHiddenMode = hiddenMode;
            }
        }

        /// <summary>
        /// Lets other code tell whether a window operation started here is still running.
        /// </summary>
        public bool CheckInternalBringing()
        {
            return isInternalBringing;
        }

        /// <summary>
        /// Shows, restores and activates the window. The isInternalBringing guard turns nested
        /// calls into no-ops.
        /// </summary>
        public void BringToTop()
        {
            // Returns at once while another bring, hide or tray-menu close is running.
            if (isInternalBringing)
            {
                return;
            }

            isInternalBringing = true;

            // A window hidden to tray is shown again before anything else.
            if (!IsVisible)
            {
                Show();
            }

            if (WindowState == WindowState.Minimized)
            {
                WindowState = WindowState.Normal;
            }

            // Switching Topmost on and then off raises the window above others without leaving it
            // always-on-top.
            SetForegroundWindowEx();
            Topmost = true; // Bring to top
            Topmost = false;

            // In tray mode the window cannot be resized. In normal mode it can be resized again.
            if (notifyIcon.Visible)
            {
                ResizeMode = ResizeMode.NoResize;
            }
            else
            {
                ResizeMode = ResizeMode.CanResize;
            }

            isInternalBringing = false;
        }

        /// <summary>
        /// In tray mode, minimizing hides the window completely instead of leaving a taskbar entry.
        /// </summary>
        public override void Minimize()
        {
            if (notifyIcon.Visible)
            {
                Hide();
            }
            else
            {
                WindowState = WindowState.Minimized;
            }
        }

        /// <summary>
        /// Puts the window in hidden mode and hides it. The guard keeps it from running inside
        /// BringToTop or another hide.
        /// </summary>
        public void HideToTray()
        {
            if (isInternalBringing)
            {
                return;
            }

            isInternalBringing = true;

            Logger.Info("Hide UI");
            SetHiddenMode(true);
            Hide();

            isInternalBringing = false;
        }

        /// <summary>
        /// Returns true without a native call when the affinity is unchanged. The cache is updated
        /// only after the native call succeeds, so a failed call leaves the old value.
        /// </summary>
        public bool SetWindowDisplayAffinity(User32.DisplayAffinity _affinity)
        {
            if (currentDisplayAffinity == _affinity)
            {
                return true;
            }

            var succes = User32.SetWindowDisplayAffinity(Handle, _affinity);
            if (succes)
            {
                currentDisplayAffinity = _affinity;
            }

            return succes;
        }

        /// <summary>
        /// Stores the element that HitTest checks for back-button clicks.
        /// </summary>
        public void SetCaptionBackButton(Visual _visual)
        {
            backButton = _visual;
        }

        #endregion

        #region Static

        /// <summary>
        /// Services are looked up on each access and not cached.
        /// </summary>
        private static IWindowService WindowManager => App.GetService<IWindowService>();
        private static IWebSocketServer WebSocket => App.GetService<IWebSocketServer>();

        /// <summary>
        /// Returns true only when the first real command-line argument begins with the version
        /// command. Any other argument, or none, gives false.
        /// </summary>
        internal static bool CheckStartHidden()
        {
            // Parsed like the shell does, so a program path with spaces stays one item.
            string[] args = Environment.GetCommandLineArgs();
            if (args != null && args.Length > 1)
            {
                // StartsWith means an argument that carries the command plus extra text still
                // counts.
                if (args[1].StartsWith(CMD_VERSION))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when no compose is active, or when exactly one is active and the user
        /// agrees to drop it, in which case it is discarded. It returns false if the user refuses
        /// or if more than one compose wrapper exists, even after a yes.
        /// </summary>
        internal static bool EnsureActiveComposeDiscarding()
        {
            var ewa = eComposeEmailVM_Manager.GetInstance();
            var wrapper = ewa.Wrappers.FirstOrDefault();
            if (wrapper != null)
            {
                // The window is raised first, so the confirmation appears over the app.
                WindowManager.BringMainWindowToTop();
                // A compose that is already sending asks about cancelling the send. Otherwise it
                // asks about removing the draft.
                bool result = wrapper.IsCompleteProgressing ?
                    eMessageBoxes.ShowEmailSendingWillBeCanceledMessage() :
                    eMessageBoxes.ShowDraftWillBeRemovedMessage();
                // Example: with two wrappers and a yes, Count is 2, so nothing is discarded and
                // the method returns false.
                if (result && ewa.Wrappers.Count == 1)
                {
                    wrapper.Discard();
                }
                else
                {
                    return false;
                }

                return result;
            }

            // With no compose in progress nothing blocks the new link.
            return true;
        }

        /// <summary>
        /// Opens the pending IPC link unless an active compose blocks it. The link is cleared in
        /// all cases, so it cannot be processed twice.
        /// </summary>
        internal static bool OnGotIPCLink()
        {
            try
            {
                if (!EnsureActiveComposeDiscarding())
                {
                    return false;
                }

                // Reaching ShowMail means any compose that was active has been discarded.
                ShowMail(App.CurrentEx.IPCLink);
                return true;
            }
            finally
            {
                App.CurrentEx.IPCLink = null;
            }
        }

        /// <summary>
        /// Handles a raw command line: mailto links first, then parsed commands. Unparsable or
        /// blank commands are ignored.
        /// </summary>
        internal static void ShowMail(string commandLine)
        {
            // A link the main view model handles as mailto only raises the window.
            if (WindowManager.MainVM.HandleMailToLink(commandLine))
            {
                WindowManager.BringMainWindowToTop();
                return;
            }

            // The parsed command becomes the link text, and the rest of the line becomes the
            // argument dictionary.
            if (!ClientModelController.ParseCommand(commandLine, out string command, out Dictionary<string, object> args))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(command))
            {
                return;
            }

            // The created link is not checked here. ShowMail(link, args) first tries it as a lobby
            // command.
            iStealthLink link = eClientManager.Instance().ClientManager.CreateLink(command);
            ShowMail(link, args);
        }

        /// <summary>
        /// Shows a secure email for a link, choosing the view page when credentials are active and
        /// the open page otherwise.
        /// </summary>
        internal static void ShowMail(iStealthLink link, Dictionary<string, object> args)
        {
            // Lobby commands such as login or compose are routed to the action queue and never
            // reach the email pages.
            if (TryHandleLobbyCommand(link.Value, args))
            {
                return;
            }

            // Cancels whatever the navigator is doing, so the new page replaces it.
            Navigator.CancelCurrent(true);

            PageTemplate page = null;
            BaseVM vm = null;

            // Bounds come from the arguments, so the window can be raised at the caller's
            // position.
            Bounds bounds = args.GetValueOrDefault<Bounds>(ARG_BOUNDS);
            string account = args.GetValueOrDefault<string>(ARG_ACCOUNT);
            // With an explicit account, the credential check is made for that account alone.
            if (account.IsValidAddress())
            {
                // Active credentials for this account and link lead to the view page.
                if (ClientModelController.CheckActiveCredential(account, link))
                {
                    page = new ShowSecureEmailPage();
                    vm = new ShowSecureEmailVM(Navigator, account, link, ShowStartPage);
                }
                else
                {
                    page = new OpenSecureEmailPage();
                    vm = new OpenSecureEmailVM(Navigator, account, link, ShowStartPage);
                    // While the open VM is still loading the cryptomail, no page is shown yet.
                    // Only the window is raised, and the VM is left to continue.
                    if (((OpenSecureEmailVM)vm).IsCryptomailLoading)
                    {
                        WindowManager.BringMainWindowToTop(bounds);
                        return;
                    }
                }
            }
            else if (ClientModelController.CheckActiveCredentials(link, out account))
            {
                // Without an account argument, CheckActiveCredentials looks for any account with
                // active credentials for the link and returns it in account.
                page = new ShowSecureEmailPage();
                vm = new ShowSecureEmailVM(Navigator, account, link, ShowStartPage);
            }
            else
            {
                // No active credentials anywhere: the open page is built without an account.
                page = new OpenSecureEmailPage();
                vm = new OpenSecureEmailVM(Navigator, link, ShowStartPage);
                if (((OpenSecureEmailVM)vm).IsCryptomailLoading)
                {
                    WindowManager.BringMainWindowToTop(bounds);
                    return;
                }
            }

            // Reached only when no cryptomail load is pending. The page is shown and then the
            // window is raised.
            Navigator.ShowPage(page, vm, true);
            WindowManager.BringMainWindowToTop(bounds);
        }

        /// <summary>
        /// Entry for messages arriving over the web socket. The session id is stored in the
        /// arguments so the handlers can reply to the same session.
        /// </summary>
        internal static void OnCommandGot(Guid sessionId, string message)
        {
            Dictionary<string, object> args = null;
            if (ClientModelController.ParseCommand(message, out string command, out args))
            {
                // TryAddValue is used for the session, so an existing session entry is not
                // replaced.
                args.TryAddValue(ARG_SESSION, sessionId);

                // Lobby commands are fully handled by the action queue.
                if (TryHandleLobbyCommand(command, args))
                {
                    return;
                }
            }

            iStealthLink link;
            // Other messages must parse into a link. A null link or a blank command is dropped.
            ClientModelController.ParseLink(command, out link);
            if (link == null || string.IsNullOrWhiteSpace(command))
            {
                return;
            }

            ShowMail(link, args);

            // The window is raised again with the caller's bounds after ShowMail.
            var bounds = args.GetValueOrDefault<Bounds>(ARG_BOUNDS);
            WindowManager.BringMainWindowToTop(bounds);
        }

        /// <summary>
        /// Builds a queue of steps for a known command and runs it. It returns false only for an
        /// unknown command while not in hidden mode, which lets the caller open the link normally.
        /// </summary>
        private static bool TryHandleLobbyCommand(string command, Dictionary<string, object> args)
        {
            Guid sessionId;
            string accountEmail;
            string serviceName;

            // Bounds are read once and captured by the queued steps that show pages.
            var bounds = args.GetValueOrDefault<Bounds>(ARG_BOUNDS);
            // Each step gets the previous step's result and a callback that continues the queue.
            // See RunActions.
            Queue<Action<object, Action<object>>> actionList = new Queue<Action<object, Action<object>>>();
            // Lower-casing makes the match case-insensitive against the lower-case constants.
            switch (command.ToLower())
            {
                // The version reply needs a session to send to. Without one, only a warning is
                // logged and the queue stays empty.
                case CMD_VERSION:
                    if (args.TryGetValue(ARG_SESSION, out sessionId))
                    {
                        actionList.Enqueue((s, r) => TrySendVersionResult(sessionId));
                    }
                    else
                    {
                        Logger.Warn(@"'sessionId' not found or invalid");
                    }
                    break;

                // Trylogin runs without forcing: missing accounts are not added and unauthorized
                // RD accounts are not logged in. It then reports the resulting account state to
                // the session.
                case CMD_TRYLOGIN:
                    if (args.TryGetValue(ARG_ACCOUNT, out accountEmail))
                    {
                        // Email step first, then the RD step for the given service or the best
                        // existing RD account.
                        actionList.Enqueue((s, r) => TryAddEmailAccount(accountEmail, bounds, r, false));
                        if (args.TryGetValue(ARG_SERVICE, out serviceName))
                        {
                            actionList.Enqueue((s, r) => TryAddAndAuthorizeRdAccount(accountEmail, serviceName, bounds, r, false, false));
                        }
                        else
                        {
                            actionList.Enqueue((s, r) => TryAddAndAuthorizeRdAccount(accountEmail, bounds, r, false, false));
                        }
                    }
                    else
                    {
                        Logger.Warn(@"'account' not found");
                    }

                    // The reply step goes last, so it receives the result of the RD step as its
                    // sender.
                    if (args.TryGetValue(ARG_SESSION, out sessionId))
                    {
                        actionList.Enqueue((s, r) => TrySendLoginResult(s, sessionId, r));
                    }
                    break;

                // The services reply is queued even when account or session is missing.
                // TrySendServicesResult then returns without sending when the address is not
                // valid.
                case CMD_SERVICES:
                    if (!args.TryGetValue(ARG_ACCOUNT, out accountEmail))
                    {
                        Logger.Warn(@"'account' not found");

                    }

                    if (!args.TryGetValue(ARG_SESSION, out sessionId))
                    {
                        Logger.Warn(@"'sessionId' not found or invalid");
                    }

                    // The lambda captures the variables filled by TryGetValue above.
                    actionList.Enqueue((s, r) => TrySendServicesResult(accountEmail, sessionId));
                    break;

                // Login is the forcing variant of trylogin: missing accounts are added and
                // unauthorized RD accounts are sent through authorization.
                case CMD_LOGIN:
                    if (args.TryGetValue(ARG_ACCOUNT, out accountEmail))
                    {
                        actionList.Enqueue((s, r) => TryAddEmailAccount(accountEmail, bounds, r, true));
                        if (args.TryGetValue(ARG_SERVICE, out serviceName))
                        {
                            actionList.Enqueue((s, r) => TryAddAndAuthorizeRdAccount(accountEmail, serviceName, bounds, r, true, true));
                        }
                        else
                        {
                            actionList.Enqueue((s, r) => TryAddAndAuthorizeRdAccount(accountEmail, bounds, r, true, true));
                        }
                    }
                    else
                    {
                        Logger.Warn(@"'account' not found");
                    }

                    if (args.TryGetValue(ARG_SESSION, out sessionId))
                    {
                        actionList.Enqueue((s, r) => TrySendLoginResult(s, sessionId, r));
                    }
                    break;

                // Compose makes sure the email account exists, adds an RD account when needed,
                // then opens the compose page and reports the send result to the session.
                case CMD_COMPOSE:
                    if (args.TryGetValue(ARG_ACCOUNT, out accountEmail))
                    {
                        actionList.Enqueue((s, r) => TryAddEmailAccount(accountEmail, bounds, r, true));
                        if (args.TryGetValue(ARG_SERVICE, out serviceName))
                        {
                            actionList.Enqueue((s, r) => TryAddAndAuthorizeRdAccount(accountEmail, serviceName, bounds, r, true, true));
                        }
                        else
                        {
                            // Without a named service, the RD step is queued only when the account
                            // is unknown or has no RD accounts at all. An account with any RD
                            // account goes straight to composing.
                            iEmailAccount ea = eClientManager.Instance().Client.EmailAccounts.Find(accountEmail);
                            if (ea == null || ea.RDAccounts.Items.Count() == 0)
                            {
                                actionList.Enqueue((s, r) => TryAddAndAuthorizeRdAccount(accountEmail, bounds, r, true, true));
                            }
                        }

                        // Compose uses the previous step's result to learn the account and the
                        // service.
                        actionList.Enqueue((s, r) => TryComposeEmail(s, args, r));
                    }
                    else
                    {
                        Logger.Warn(@"'account' not found");
                    }

                    if (args.TryGetValue(ARG_SESSION, out sessionId))
                    {
                        actionList.Enqueue((s, r) => TrySendObtainedLink(s, sessionId, r));
                    }
                    break;

                // Send needs no account steps. It sends at once and replies with the link or the
                // failed recipients.
                case CMD_SEND:
                    actionList.Enqueue((s, r) => TrySendEmail(s, args, r));
                    if (args.TryGetValue(ARG_SESSION, out sessionId))
                    {
                        actionList.Enqueue((s, r) => TrySendObtainedLink(s, sessionId, r));
                    }
                    break;

                // An unknown command is treated as a secure-email link, but only in hidden mode,
                // so the window can go back to the tray when viewing ends.
                default:
                    if (!WindowManager.MainVM.IsHiddenMode)
                    {
                        return false;
                    }
                    // The command text itself is the link.
                    var link = eClientManager.Instance().ClientManager.CreateLink(command);
                    if (args.TryGetValue(ARG_ACCOUNT, out accountEmail))
                    {
                        actionList.Enqueue((s, r) => TryViewSecureEmail(accountEmail, link, bounds, s, r));
                    }
                    else
                    {
                        actionList.Enqueue((s, r) => TryViewSecureEmail(link, bounds, s, r));
                    }
                    break;
            }

            // An empty queue still returns true, so the command counts as handled and nothing else
            // opens.
            if (actionList.Any())
            {
                // In hidden mode the chain ends by going back to the tray and, for a failed
                // result, sending a cancel message to the session. Otherwise it ends on the start
                // page.
                if (WindowManager.MainVM.IsHiddenMode)
                {
                    // The session is read again here because the case branches may have left
                    // sessionId unassigned.
                    sessionId = args.GetValueOrDefault<Guid>(ARG_SESSION);
                    RunActions(actionList, (p) => HideMainWindowToTray(p, sessionId), null);
                }
                else
                {
                    RunActions(actionList, ShowStartPage, null);
                }
            }

            return true;
        }

        /// <summary>
        /// Runs queued steps one at a time. Each step's callback continues only when the result is
        /// an IProcess whose Result is true. Any other result, including null, ends the chain by
        /// passing it to onComplete.
        /// </summary>
        private static void RunActions(Queue<Action<object, Action<object>>> actions, Action<object> onComplete, object sender)
        {
            if (actions.Any())
            {
                // The queue is consumed as the chain runs, so each step runs at most once.
                Action<object, Action<object>> a = actions.Dequeue();
                // The next step starts only when the current step calls the callback, so a step
                // that shows a page pauses the chain until that page reports back.
                a(sender, (p) =>
                {
                    // Example for trylogin: after the email step reports success, the RD step runs
                    // with that result as its sender. If the RD step reports failure, onComplete
                    // gets its result and the reply step is skipped.
                    if (p is IProcess ip && ip.Result)
                    {
                        RunActions(actions, onComplete, p);
                    }
                    else
                    {
                        onComplete(p);
                    }
                });
            }
            else
            {
                // An empty queue passes the last result to onComplete.
                onComplete(sender);
            }
        }

        /// <summary>
        /// Shows the add-email page when the account is missing and forceAdd is set. Otherwise it
        /// reports success for the address at once.
        /// </summary>
        private static void TryAddEmailAccount(string accountEmail, Bounds bounds, Action<object> onComplete, bool forceAdd = true)
        {
            // An invalid address ends the chain with a null result.
            if (!accountEmail.IsValidAddress())
            {
                onComplete?.Invoke(null);
                return;
            }

            iEmailAccount ema = eClientManager.Instance().Client.EmailAccounts.Find(accountEmail);
            // The add page receives onComplete, so the chain continues when that page finishes.
            if (ema == null && forceAdd)
            {
                EmailAddPage page = new EmailAddPage();
                EmailAddVM vm = new EmailAddVM(Navigator, onComplete, accountEmail);
                Navigator.ShowPage(page, vm, true);
                WindowManager.BringMainWindowToTop(bounds);
            }
            else
            {
                // An existing account, or a missing one when forceAdd is false, succeeds with no
                // service set.
                onComplete?.Invoke(new ResultVMTemplate(accountEmail, null, true));
            }
        }

        /// <summary>
        /// Without a named service, picks the RD account with the highest known UserType and
        /// authorizes it when forceLogin is set. With none, it adds one when forceAdd is set.
        /// </summary>
        private static void TryAddAndAuthorizeRdAccount(string accountEmail, Bounds bounds, Action<object> onComplete, bool forceAdd, bool forceLogin)
        {
            PageTemplate page = null;
            BaseVM vm = null;

            // An invalid address is treated like an unknown account and succeeds with no service.
            iEmailAccount ea = accountEmail.IsValidAddress() ? eClientManager.Instance().Client.EmailAccounts.Find(accountEmail) : null;
            if (ea == null)
            {
                onComplete?.Invoke(new ResultVMTemplate(accountEmail, null, true));
            }
            else
            {
                // UNKNOWN user types are skipped, and the rest are ordered by the enum's value,
                // largest first.
                iRDAccount a = ea.RDAccounts.Items.
                    Where(r => r.UserType != eUserType.UNKNOWN).
                    OrderByDescending(r => r.UserType).
                    FirstOrDefault();

                if (a != null)
                {
                    // An unauthorized account is taken to the authorization page only when logging
                    // in is forced. Otherwise the step succeeds as it is.
                    if (a.State != eRDState.AUTHORIZED && forceLogin)
                    {
                        page = new RdAccountAuthorizePageEx();
                        vm = new eRdAuthorizationExVM(Navigator, onComplete, a);
                    }
                    else
                    {
                        // The result names the chosen account's service id, so later steps such as
                        // compose can use it.
                        onComplete?.Invoke(new ResultVMTemplate(accountEmail, a.ClientId.ServiceId, true));
                    }
                }
                else if (forceAdd)
                {
                    // No usable RD account and forceAdd set: show the add page for this email
                    // account.
                    page = new RdAddPage();
                    vm = new eRdAddVM(Navigator, onComplete, ea);
                }
                else
                {
                    onComplete?.Invoke(new ResultVMTemplate(accountEmail, null, true));
                }
            }

            // A page is shown only when one of the branches above created a view model. Every
            // other branch has already called onComplete.
            if (vm != null)
            {
                Navigator.ShowPage(page, vm, true);
                WindowManager.BringMainWindowToTop(bounds);
            }
        }

        /// <summary>
        /// Handles a named service. An authorized account always succeeds. Without forceLogin, a
        /// known user type also succeeds. With forceAdd it adds a missing account or authorizes an
        /// existing one. Anything else succeeds.
        /// </summary>
        private static void TryAddAndAuthorizeRdAccount(string accountEmail, string serviceName, Bounds bounds, Action<object> onComplete, bool forceAdd, bool forceLogin)
        {
            // An empty address succeeds at once and carries only the service name.
            if (string.IsNullOrEmpty(accountEmail))
            {
                onComplete?.Invoke(new ResultVMTemplate(accountEmail, serviceName, true));
                return;
            }

            iEmailAccount ea = eClientManager.Instance().Client.EmailAccounts.Find(accountEmail);
            iRDAccount rd = ea?.RDAccounts.Find(serviceName);
            // Already authorized: nothing to show, whatever the flags are.
            if (rd != null && rd.State == eRDState.AUTHORIZED)
            {
                onComplete?.Invoke(new ResultVMTemplate(accountEmail, serviceName, true));
                return;
            }

            // Trylogin path: an existing account with a known user type is accepted without
            // logging in.
            if (!forceLogin && rd != null && rd.UserType != eUserType.UNKNOWN)
            {
                onComplete?.Invoke(new ResultVMTemplate(accountEmail, serviceName, true));
                return;
            }

            // The add page is opened for the named service, with the email account that may be
            // null.
            if (forceAdd && rd == null)
            {
                RdAddPage page = new RdAddPage();
                eRdAddVM vm = new eRdAddVM(Navigator, onComplete, ea, serviceName);
                Navigator.ShowPage(page, vm, true);
                WindowManager.BringMainWindowToTop(bounds);
                return;
            }

            // Example: login with an existing unauthorized account of known type skips both checks
            // above and reaches this authorization page.
            if (forceAdd && rd != null)
            {
                RdAccountAuthorizePageEx page = new RdAccountAuthorizePageEx();
                eRdAuthorizationExVM vm = new eRdAuthorizationExVM(Navigator, onComplete, rd);
                Navigator.ShowPage(page, vm, true);
                WindowManager.BringMainWindowToTop(bounds);
                return;
            }

            // forceAdd false with no authorized account, such as trylogin for a missing service,
            // still reports success.
            onComplete?.Invoke(new ResultVMTemplate(accountEmail, serviceName, true));
        }

        /// <summary>
        /// Opens the compose page from the previous step's result and the command arguments. The
        /// compose view model calls onComplete when sending ends.
        /// </summary>
        private static void TryComposeEmail(object sender, Dictionary<string, object> args, Action<object> onComplete)
        {
            // Composing starts only after a successful account step. Otherwise the method returns.
            if (!(sender is IProcess p) || !p.Result)
            {
                return;
            }

            string account = p.Email;
            iEmailAccount ea = eClientManager.Instance().Client.EmailAccounts.Find(account);

            string service;
            iRDAccount rd = null;
            if (args.TryGetValue(ARG_SERVICE, out service))
            {
                // A requested service that the account lacks ends the flow with a login reply when
                // there is a session.
                rd = ea.RDAccounts.Find(service);
                if (rd == null)
                {
                    // A failed RD step reaches here without a successful sender, so
                    // TrySendLoginResult sends nothing.
                    if (args.TryGetValue(ARG_SESSION, out Guid session))
                    {
                        TrySendLoginResult(sender, session, null);
                    }
                    return;
                }
            }

            // Service is chosen in order: the named RD account, the service from the previous
            // step, then the account's first authorized RD account. If none is found, the service
            // stays null.
            string serviceName = rd?.ClientId.ServiceId ??
                p.Service ??
                ea?.RDAccounts.Items.FirstOrDefault(ra => ra.State == eRDState.AUTHORIZED)?.ClientId.ServiceId;

            eMailItemInfo info = new eMailItemInfo()
            {
                BundleType = eMailType.NEW,
                AccountAddress = account,
                Provider = serviceName,
            };

            string s;
            if (args.TryGetValue(ARG_SUBJECT, out s))
            {
                info.Subject = s;
            }

            if (args.TryGetValue(ARG_BODY, out s))
            {
                info.Body = s;
            }

            string[] r;
            bool hasRecipients = false;
            eRecipientContainer rc = new eRecipientContainer();
            // Each recipient list becomes a set, so duplicates collapse. For example, two equal To
            // entries give a set of one entry.
            if (args.TryGetValue(ARG_TO, out r))
            {
                rc.To = new HashSet<string>(r);
                hasRecipients |= rc.To.Any();
            }

            if (args.TryGetValue(ARG_CC, out r))
            {
                rc.CC = new HashSet<string>(r);
                hasRecipients |= rc.CC.Any();
            }

            if (args.TryGetValue(ARG_BCC, out r))
            {
                rc.BCC = new HashSet<string>(r);
                hasRecipients |= rc.BCC.Any();
            }

            // Recipients are attached only when at least one list has an entry, so empty lists
            // leave the field unset.
            if (hasRecipients)
            {
                info.Recipients = rc;
            }

            args.TryGetValue(ARG_SESSION, out Guid a);
            // With no service, the user chooses a client in the switcher window.
            if (string.IsNullOrEmpty(serviceName))
            {
                WindowManager.MainVM.ShowComposeClientSwitcherWindow(onComplete, info);
            }
            else
            {
                // The compose view model is registered with the manager, which is what
                // EnsureActiveComposeDiscarding and OnClosing look at.
                eComposeEmailVM vm = new eComposeEmailVM(Navigator, info, onComplete);
                eComposeEmailVM_Manager.GetInstance().Wrappers.Add(vm);
                // A view model that manages its own page is not given a second ComposeEmailPage.
                if (!vm.NavigatorPageAware)
                {
                    Navigator.ShowPage(new ComposeEmailPage(), vm, true);
                }
            }

            Bounds bounds = args.GetValueOrDefault<Bounds>(ARG_BOUNDS);
            WindowManager.BringMainWindowToTop(bounds);
        }

        /// <summary>
        /// Sends an email straight from the arguments without opening the compose page. The
        /// controller calls onComplete when the send finishes.
        /// </summary>
        private static void TrySendEmail(object sender, Dictionary<string, object> args, Action<object> onComplete)
        {
            try
            {
                string account = args.GetValueOrDefault<string>(ARG_ACCOUNT);
                string service = args.GetValueOrDefault<string>(ARG_SERVICE);

                string[] to = args.GetValueOrDefault<string[]>(ARG_TO);
                string[] cc = args.GetValueOrDefault<string[]>(ARG_CC);
                string[] bcc = args.GetValueOrDefault<string[]>(ARG_BCC);

                string subject = args.GetValueOrDefault<string>(ARG_SUBJECT);
                string body = args.GetValueOrDefault<string>(ARG_BODY);

                // Missing arguments are passed on as their default values. The controller decides
                // what to do with them.
                EmailSendController c = new EmailSendController();
                c.InitAccount(account, service);
                c.SetToRecipients(to);
                c.SetCcRecipients(cc);
                c.SetBccRecipients(bcc);
                c.SetSubject(subject);
                c.SetBody(body);

                // onComplete receives the send result, and TrySendObtainedLink reads it next in
                // the queue.
                c.StartSend(onComplete);
            }
            catch (Exception e)
            {
                // Exceptions from setup or the start of sending are caught here and logged with
                // their message.
                Logger.Warn("TrySendEmail failed: {0}", e.Message);
            }
        }

        /// <summary>
        /// Replies with the app version and hides to tray, whether or not the send succeeds.
        /// </summary>
        private static void TrySendVersionResult(Guid sessionId)
        {
            WSResponceMessage message = new WSCheckVersionMessage(App.CurrentEx.Version);
            // The send result is discarded.
            _ = WebSocket.SendMessage(sessionId, message);
            WindowManager.HideMainWindowToTray();
        }

        /// <summary>
        /// Replies with the service id of each RD account of the given email account. Nothing is
        /// sent for an invalid address or an unknown account.
        /// </summary>
        private static void TrySendServicesResult(string emailAddress, Guid sessionId)
        {
            if (!emailAddress.IsValidAddress())
            {
                return;
            }

            iEmailAccount ea = eClientManager.Instance().Client.EmailAccounts.Find(emailAddress);
            if (ea == null)
            {
                return;
            }

            IEnumerable<string> services = ea.RDAccounts.Items.Select(ra => ra.ClientId.ServiceId);
            WSResponceMessage message = new WSServicesMessage(services);
            // The window goes back to the tray only after the reply has been sent.
            if (WebSocket.SendMessage(sessionId, message))
            {
                WindowManager.HideMainWindowToTray();
            }
        }

        /// <summary>
        /// Reports the account, service and user type of a successful login step to the session,
        /// then passes the same sender on so the chain continues.
        /// </summary>
        private static void TrySendLoginResult(object sender, Guid sessionId, Action<object> onComplete)
        {
            // Nothing is sent for a failed or missing result, but onComplete is still called.
            if (sender is IProcess p && p.Result)
            {
                iEmailAccount ea = eClientManager.Instance().Client.EmailAccounts.Find(p.Email);
                iRDAccount rd = ea?.RDAccounts.Find(p.Service);

                WSResponceMessage message;
                if (p.Email != null && p.Service != null)
                {
                    message = new WSAccountMessage()
                    {
                        AccountType = rd?.UserType ?? eUserType.UNKNOWN,
                        Account = p.Email,
                        Service = p.Service,
                    };
                }
                else
                {
                    message = new WSAccountMessage()
                    {
                        AccountType = rd?.UserType ?? eUserType.UNKNOWN,
                        Account = p.Email,
                        Service = p.Service,
                    };
                }

                // Hides to tray only after a successful send.
                if (WebSocket.SendMessage(sessionId, message))
                {
                    WindowManager.HideMainWindowToTray();
                }
            }

            // The sender is passed on unchanged, so RunActions keeps the success or failure of the
            // earlier steps.
            onComplete?.Invoke(sender);
        }

        /// <summary>
        /// Answers a send or compose session: the failed recipients, the obtained link, or an empty
        /// reply when the send did not succeed.
        /// </summary>
        private static void TrySendObtainedLink(object sender, Guid sessionId, Action<object> onComplete)
        {
            WSResponceMessage message = null;
            if (sender is IEmailSender p && p.Result)
            {
                // Only a successful IEmailSender reaches this switch. Its send state picks the
                // message.
                switch (p.SendState)
                {
                    case SendStateEnum.RecipientsFailed:
                    case SendStateEnum.RecipientsPhonesRequired:
                        // Both recipient failure states return each failed address with its state.
                        message = new WSFailRecipientsMessage(
                            p.FailedRecipients.Select(r => new AddressInfo { Email = r.Email, State = r.State }));
                        break;
                    case SendStateEnum.Success:
                        message = new WSObtainedLinkMessage(p.Subject, p.SentDate, p.ObtainedLink);
                        break;
                    default:
                        // A send that ended otherwise (account, connection, sender) is answered as failed: no link.
                        message = new WSObtainedLinkMessage(p.Subject, p.SentDate, null);
                        break;
                }
            }
            else
            {
                // Cancelled
                message = new WSObtainedLinkMessage(null, default, null);
            }

            // The tray is entered only after the reply has been delivered.
            if (message != null && WebSocket.SendMessage(sessionId, message))
            {
                WindowManager.HideMainWindowToTray();
            }

            // The sender is passed on unchanged for the rest of the chain.
            onComplete?.Invoke(sender);
        }

        /// <summary>
        /// Hidden-mode view of a link for a named account. The page reports to onComplete when
        /// done, which returns to the tray.
        /// </summary>
        private static void TryViewSecureEmail(string email, iStealthLink link, Bounds bounds, object sender, Action<object> onComplete)
        {
            PageTemplate page = null;
            BaseVM vm = null;
            // With active credentials the current navigation is cancelled and the view page
            // replaces it.
            if (ClientModelController.CheckActiveCredential(email, link))
            {
                Navigator.CancelCurrent(true);
                page = new ShowSecureEmailPage();
                vm = new ShowSecureEmailVM(Navigator, email, link, onComplete);
            }
            else
            {
                page = new OpenSecureEmailPage();
                vm = new OpenSecureEmailVM(Navigator, email, link, onComplete);
                // While the cryptomail is still loading, no page is shown and only the window is
                // raised.
                if (((OpenSecureEmailVM)vm).IsCryptomailLoading)
                {
                    WindowManager.BringMainWindowToTop(bounds);
                    return;
                }
            }

            Navigator.ShowPage(page, vm, true);
            WindowManager.BringMainWindowToTop(bounds);
        }

        /// <summary>
        /// Same as the overload above, but CheckActiveCredentials finds the account.
        /// </summary>
        private static void TryViewSecureEmail(iStealthLink link, Bounds bounds, object sender, Action<object> onComplete)
        {
            PageTemplate page = null;
            BaseVM vm = null;
            // The account found by the credential search is handed to the view model.
            if (ClientModelController.CheckActiveCredentials(link, out string account))
            {
                page = new ShowSecureEmailPage();
                vm = new ShowSecureEmailVM(Navigator, account, link, onComplete);
            }
            else
            {
                page = new OpenSecureEmailPage();
                vm = new OpenSecureEmailVM(Navigator, link, onComplete);
                if (((OpenSecureEmailVM)vm).IsCryptomailLoading)
                {
                    WindowManager.BringMainWindowToTop(bounds);
                    return;
                }
            }

            Navigator.ShowPage(page, vm, true);
            WindowManager.BringMainWindowToTop(bounds);
        }

        /// <summary>
        /// Completion used outside hidden mode: always returns to the start page, whatever the
        /// result.
        /// </summary>
        private static void ShowStartPage(object sender)
        {
            Navigator.ShowPage(new StartPage(), null, true);
        }

        /// <summary>
        /// Completion used in hidden mode: resets to the start page, hides to tray again, and tells
        /// the session when the chain failed.
        /// </summary>
        private static void HideMainWindowToTray(object sender, Guid sessionId)
        {
            // The start page is shown first so that a later restore from the tray does not show a
            // finished flow.
            Navigator.ShowPage(new StartPage(), null, true);
            if (WindowManager.MainVM.IsHiddenMode)
            {
                WindowManager.HideMainWindowToTray();
            }

            // Guid.Empty means there is no session to notify.
            if (!sessionId.Equals(Guid.Empty))
            {
                // Any result that is not a successful IProcess, including null, is reported as
                // cancelled.
                if (!(sender is IProcess ip && ip.Result))
                {
                    WSResponceMessage message = new WSCancelMessage();
                    WebSocket.SendMessage(sessionId, message);
                }
            }
        }

        #endregion

        #region IMainWindow

        /// <summary>
        /// Raises the <see cref="FrameworkElement.Loaded"/> routed event when a <see cref="Window"/> is loaded.
        /// </summary>
        event RoutedEventHandler IMainWindow.Loaded
        {
            // Explicit IMainWindow members forward to the window's own members, so callers can use
            // the window through the interface.
            add { Loaded += value; }
            remove { Loaded -= value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the state of a window.
        /// </summary>
        WindowState IMainWindow.WindowState
        {
            get { return WindowState; }
            set { WindowState = value; }
        }

        /// <summary>
        /// All of the <see cref="DispatcherObject"/> class that derive from <see cref="DispatcherObject"/>
        /// is associated with a <see cref="Dispatcher"/> when it's constructed. A <see cref="DispatcherObject"/>
        /// can only be accessed by and associated Dispatcher which ensures single-threaded access.
        /// </summary>
        Dispatcher IMainWindow.Dispatcher { get { return Dispatcher; } }

        /// <summary>
        /// Gets or sets a value that indicates whether a <see cref="Window"/> should be displayed
        /// on top of all other windows in the operating system's shell, even when it is not activated.
        /// </summary>
        bool IMainWindow.Topmost
        {
            get { return Topmost; }
            set { Topmost = value; }
        }

        /// <summary>
        /// Occurs when this object is no longer connected to the main object graph.
        /// </summary>
        event EventHandler IMainWindow.Closed
        {
            add { Closed += value; }
            remove { Closed -= value; }
        }

        /// <summary>
        /// Gets or sets the data context for an element when it participates in data binding.
        /// </summary>
        object IMainWindow.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }

        /// <summary>
        /// Gets or sets the position of the left edge of the window.
        /// </summary>
        double IMainWindow.Left
        {
            get { return Left; }
            set { Left = value; }
        }

        /// <summary>
        /// Gets or sets the position of the top edge of the window.
        /// </summary>
        double IMainWindow.Top
        {
            get { return Top; }
            set { Top = value; }
        }

        /// <summary>
        /// Shows the Window as a modeless dialog without blocking the calling thread.
        /// </summary>
        void IMainWindow.ShowMinimized()
        {
            ShowMinimized();
        }

        /// <summary>
        /// Brings the target window to foreground
        /// </summary>
        bool IMainWindow.Activate()
        {
            return Activate();
        }

        /// <summary>
        /// Shows the Window as a modeless dialog without blocking the calling thread.
        /// </summary>
        void IMainWindow.Show()
        {
            Show();
        }

        #endregion /IMainWindow
    }
}
