using System.Windows;
using System.Windows.Controls;

namespace WpfUIHelpers.Fluent
{
    /// <summary>
    /// A dialog body, filled like any ContentControl in XAML or code. Show puts it in a modal
    /// window with a primary and a close button below it, each only when it has a text, and
    /// returns Primary when the primary button closed the dialog, None otherwise.
    /// </summary>
    public class ContentDialog : ContentControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(ContentDialog), new FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty PrimaryButtonTextProperty =
            DependencyProperty.Register("PrimaryButtonText", typeof(string), typeof(ContentDialog), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CloseButtonTextProperty =
            DependencyProperty.Register("CloseButtonText", typeof(string), typeof(ContentDialog), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty DefaultButtonProperty =
            DependencyProperty.Register("DefaultButton", typeof(ContentDialogButton), typeof(ContentDialog), new FrameworkPropertyMetadata(ContentDialogButton.None));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string PrimaryButtonText
        {
            get { return (string)GetValue(PrimaryButtonTextProperty); }
            set { SetValue(PrimaryButtonTextProperty, value); }
        }

        public string CloseButtonText
        {
            get { return (string)GetValue(CloseButtonTextProperty); }
            set { SetValue(CloseButtonTextProperty, value); }
        }

        public ContentDialogButton DefaultButton
        {
            get { return (ContentDialogButton)GetValue(DefaultButtonProperty); }
            set { SetValue(DefaultButtonProperty, value); }
        }

        /// <summary>
        /// Blocks until the dialog is closed. A null owner centres the dialog on the screen.
        /// </summary>
        public ContentDialogResult Show(Window _owner)
        {
            var result = ContentDialogResult.None;
            var window = new Window
            {
                Title = Title,
                Owner = _owner,
                WindowStartupLocation = _owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
            };

            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 16, 0, 0) };
            if (!string.IsNullOrEmpty(PrimaryButtonText))
            {
                var primary = new Button { Content = PrimaryButtonText, IsDefault = DefaultButton == ContentDialogButton.Primary, MinWidth = 80, Margin = new Thickness(8, 0, 0, 0) };
                primary.Click += (s, e) =>
                {
                    result = ContentDialogResult.Primary;
                    window.DialogResult = true;
                };
                buttons.Children.Add(primary);
            }
            if (!string.IsNullOrEmpty(CloseButtonText))
            {
                // A cancel button closes a modal window by itself, and so does Escape.
                buttons.Children.Add(new Button { Content = CloseButtonText, IsCancel = true, IsDefault = DefaultButton == ContentDialogButton.Close, MinWidth = 80, Margin = new Thickness(8, 0, 0, 0) });
            }

            var panel = new DockPanel { Margin = new Thickness(16) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(this);
            window.Content = panel;

            try
            {
                window.ShowDialog();
            }
            finally
            {
                // Frees the dialog from this window, so it can be shown again.
                panel.Children.Remove(this);
            }

            return result;
        }
    }
}
