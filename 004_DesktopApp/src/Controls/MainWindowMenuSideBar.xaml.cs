/*
 * Drives a sidebar that is in either full or compact mode and can pop up a panel holding the full
 * bar, the accounts or the folders. Click handlers choose the panel's content through PopupType
 * and then open the panel through IsBarPopup. Changing IsFullMode closes the panel and clears the
 * type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DesktopApp.Controls;

/// <summary>
/// Interaction logic for MainWindowMenuSideBar.xaml
/// </summary>
public partial class MainWindowMenuSideBar : UserControl
{
    public MainWindowMenuSideBar() {
        InitializeComponent();
    }

    public bool IsFullMode {
        get { return (bool)GetValue(IsFullModeProperty); }
        set { SetValue(IsFullModeProperty, value); }
    }

    public static readonly DependencyProperty IsFullModeProperty =
        DependencyProperty.Register("IsFullMode", typeof(bool),
            typeof(MainWindowMenuSideBar), new UIPropertyMetadata(true, IsFullModePropertyChange));

    public bool IsBarPopup {
        get { return (bool)GetValue(IsBarPopupProperty); }
        set {
            SetValue(IsBarPopupProperty, value);
        }
    }

    public static readonly DependencyProperty IsBarPopupProperty =
        DependencyProperty.Register("IsBarPopup", typeof(bool),
            typeof(MainWindowMenuSideBar), new UIPropertyMetadata(false));

    public BAR_POPUP_TYPE PopupType {
        get { return (BAR_POPUP_TYPE)GetValue(PopupTypeProperty); }
        protected set { SetValue(PopupTypePropertyKey, value); }
    }

    /// <summary>
    /// Keeping the key private means outside code can read and bind PopupType, but only this class
    /// and its subclasses can set it.
    /// </summary>
    private static readonly DependencyPropertyKey PopupTypePropertyKey =
        DependencyProperty.RegisterReadOnly("PopupType", typeof(BAR_POPUP_TYPE),
            typeof(MainWindowMenuSideBar), new FrameworkPropertyMetadata(BAR_POPUP_TYPE.NONE));

    public static readonly DependencyProperty PopupTypeProperty =
        PopupTypePropertyKey.DependencyProperty;

    private void CollapseModeContainer_Menu_Button_MouseDown(
        object sender,
        MouseButtonEventArgs e
    ) {
        // if Left mouse button was pressed
        if (e.LeftButton == MouseButtonState.Pressed) {
            // Only an opening click sets the type. A closing click leaves it at FULL.
            if (IsBarPopup == false) {
                PopupType = BAR_POPUP_TYPE.FULL;
            }

            IsBarPopup = !IsBarPopup;
        }
    }

    private static void IsFullModePropertyChange(DependencyObject d,
        DependencyPropertyChangedEventArgs e
    ) {
        ((MainWindowMenuSideBar)d).IsFullModePropertyChange(e);
    }

    private void IsFullModePropertyChange(DependencyPropertyChangedEventArgs e) {
        // The callback runs only when the value actually changes. Switching modes in either
        // direction closes the panel and resets its content to NONE.
        IsBarPopup = false;
        PopupType = BAR_POPUP_TYPE.NONE;
    }

    private void AccountsTab_MouseDown(object sender,
        MouseButtonEventArgs e
    ) {
        // The type is set before the panel opens, so anything reacting to IsBarPopup already sees
        // ACCOUNTS. Unlike the menu button, this handler never toggles, so a repeat click keeps
        // the panel open.
        PopupType = BAR_POPUP_TYPE.ACCOUNTS;
        IsBarPopup = true;
    }

    private void FoldersTab_MouseDown(object sender,
        MouseButtonEventArgs e
    ) {
        PopupType = BAR_POPUP_TYPE.FOLDERS;
        IsBarPopup = true;
    }

    /// <summary>
    /// The window hides the bar while it lives in the tray; an open popup closes with it.
    /// </summary>
    public void HideSideBar() {
        IsBarPopup = false;
        Visibility = Visibility.Collapsed;
    }

    public void ShowSideBar() {
        Visibility = Visibility.Visible;
    }
}
