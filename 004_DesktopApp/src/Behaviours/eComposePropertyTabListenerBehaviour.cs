/*
 * Sends Tab key presses in a compose property field to the view model's KeyTabCommand instead of
 * letting WPF move focus.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DesktopApp.Behaviours
{
    class eComposePropertyTabListenerBehaviour : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewKeyDown += new KeyEventHandler(TextBox_PreviewKeyDown);
        }

        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Tab)
                return;

            // Handled is set before the view model check, so Tab never moves focus, even when no
            // command is available.
            e.Handled = true;
            var eVM = AssociatedObject.DataContext as ViewModels.EmailComposing.ComposeMailPropertyVM;
            if (eVM == null || eVM.KeyTabCommand == null)
                return;

            // Passes true when Left Shift is held; Right Shift is not checked.
            eVM.KeyTabCommand.Execute(Keyboard.IsKeyDown(Key.LeftShift));
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewKeyDown -= TextBox_PreviewKeyDown;
            base.OnDetaching();
        }
    }
}
