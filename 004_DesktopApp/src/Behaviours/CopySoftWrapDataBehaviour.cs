/*
 * Replaces the Copy command on a TextBox. Instead of the default copy, the box's whole text is
 * passed through LinkSoftWrapConverter.ConvertBack and the result goes on the clipboard. The
 * handler is attached on Loaded. It is removed on Unloaded or on detach; the Loaded and Unloaded
 * subscriptions are removed on detach.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DesktopApp.Behaviours
{
    class CopySoftWrapDataBehaviour : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            // Dropping content into the element is turned off as soon as the behaviour attaches.
            AssociatedObject.AllowDrop = false;
            AssociatedObject.Loaded += AssociatedObject_Loaded;
            AssociatedObject.Unloaded += AssociatedObject_Unloaded;
        }

        protected override void OnDetaching()
        {
            RemoveCopyHandler();
            base.OnDetaching();
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            CommandManager.AddPreviewExecutedHandler(AssociatedObject, LinkCommandPreviewExecuted);
        }

        private void AssociatedObject_Unloaded(object sender, RoutedEventArgs e)
        {
            CommandManager.RemovePreviewExecutedHandler(AssociatedObject, LinkCommandPreviewExecuted);
        }

        /// <summary>
        /// Runs from OnDetaching, possibly after Unloaded. Removing handlers that are already gone does
        /// nothing.
        /// </summary>
        private void RemoveCopyHandler()
        {
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            AssociatedObject.Unloaded -= AssociatedObject_Unloaded;
            CommandManager.RemovePreviewExecutedHandler(AssociatedObject, LinkCommandPreviewExecuted);
        }

        private void LinkCommandPreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Copy)
            {
                // The sender is the associated element, so this cast requires the behaviour to sit
                // on a TextBox even though it accepts any FrameworkElement.
                var softWrap = ((TextBox)sender).Text;
                if (softWrap is null) return;
                // The default copy is suppressed only when there is text. The full text is copied,
                // not just the selection.
                e.Handled = true;
                var converter = new Converters.LinkSoftWrapConverter();
                var data = converter.ConvertBack(softWrap, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture) as string;
                Clipboard.SetText(data, TextDataFormat.UnicodeText);
            }
        }
    }
}
