/*
 * Editable combo box for entering mail recipients that passes typed and pasted text to an
 * addressee view model for resolution and drives its suggestion list from the keyboard.
 * OnApplyTemplate finds the template's text box, takes the view model from its DataContext and
 * hooks text and paste events. The paste handlers set isPasting around a paste, so TextChanged
 * resolves even when the caret is not at the end. Ctrl+A on empty text selects the resolved
 * recipients and captures the mouse; the next mouse down or non-Backspace key clears that
 * selection, and Backspace on empty text deletes recipients.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DesktopApp.ViewModels.EmailComposing;

namespace DesktopApp.Controls
{
    [TemplatePart(Name = EditableTextBoxTemplateName, Type = typeof(TextBox))]
    class eAddresseeInputCombobox : ComboBox
    {
        private const string EditableTextBoxTemplateName = "PART_CustomEditableTextBox";
        /// <summary>
        /// Null until OnApplyTemplate finds the text box and its DataContext is an
        /// eComposeMailPropertyAddresseVM.
        /// </summary>
        private eComposeMailPropertyAddresseVM vm = null;
        /// <summary>
        /// Tells Backspace whether to delete the selection, and lets repeated deselects do nothing.
        /// </summary>
        private bool hasSelectedResolvedRecipients = false;
        private TextBox textbox;
        /// <summary>
        /// True only between the preview and the execution of a Paste command on the text box.
        /// </summary>
        private bool isPasting;

        public eAddresseeInputCombobox()
        {
            // handledEventsToo is true, so a mouse down clears the recipient selection even when a
            // child has already handled it.
            AddHandler(Mouse.MouseDownEvent, new MouseButtonEventHandler(HandleMouseDownEvent), true);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            textbox = GetTemplateChild(EditableTextBoxTemplateName) as TextBox;

            if (textbox != null)
            {
                vm = textbox.DataContext as eComposeMailPropertyAddresseVM;
                AddPasteHandlers();
                textbox.TextChanged += TextBox_TextChanged;
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Typing triggers resolution only when the caret is at the end of the text; a paste
            // triggers it wherever the caret is.
            if (!isPasting &&
                textbox.SelectionStart != textbox.Text.Length)
                return;

            // Unsubscribing for the duration of the call stops any text change the view model
            // makes from re-entering this handler.
            textbox.TextChanged -= TextBox_TextChanged;

            vm.TryResolveContacts(textbox.Text, isPasting);

            textbox.TextChanged += TextBox_TextChanged;
        }

        private bool IsPasteCommand(RoutedEventArgs e)
        {
            return (((ExecutedRoutedEventArgs)e).Command == ApplicationCommands.Paste);
        }

        private void BeforePasteExecuted(object sender, RoutedEventArgs e)
        {
            if (!IsPasteCommand(e))
                return;

            isPasting = true;
        }

        private void PasteExecuted(object sender, RoutedEventArgs e)
        {
            if (!IsPasteCommand(e))
                return;

            isPasting = false;
        }

        private void HandleMouseDownEvent(object sender, MouseButtonEventArgs e)
        {
            if (vm == null)
                return;

            if (hasSelectedResolvedRecipients)
            {
                ChangeResolvedItems_IsSelected(false);
            }
        }

        private void SelectAllResolvedRecipients()
        {
            ChangeResolvedItems_IsSelected(true);
            
            // SubTree capture routes mouse downs anywhere to this control, so a click outside
            // reaches HandleMouseDownEvent and clears the selection.
            Mouse.Capture(this, CaptureMode.SubTree);
        }

        private void ChangeResolvedItems_IsSelected(bool _value)
        {
            // Returning on an unchanged value also avoids releasing capture when nothing was
            // selected.
            if (hasSelectedResolvedRecipients == _value)
                return;

            hasSelectedResolvedRecipients = _value;

            if (!_value)
                ReleaseMouseCapture();

            // The loop stops at the first item that is not a resolved recipient, so only the
            // leading run of resolved items changes.
            foreach (eComposeMailPropertyAddresseItemVMBase item in vm.RecipientsItems)
            {
                var resolvedItem = item as eComposeMailPropertyResolvedAddresseItemVM;
                if (resolvedItem == null)
                    break;
                resolvedItem.IsSelected = _value;
            }
        }

        /// <summary>
        /// On unload the paste handlers come off and a Loaded handler is queued so they return if
        /// the text box loads again; TextChanged stays attached throughout.
        /// </summary>
        private void TextBox_Unloaded(object sender, RoutedEventArgs e)
        {
            textbox.RemoveHandler(CommandManager.ExecutedEvent, new RoutedEventHandler(PasteExecuted));
            textbox.RemoveHandler(CommandManager.PreviewExecutedEvent, new RoutedEventHandler(BeforePasteExecuted));
            textbox.Unloaded -= TextBox_Unloaded;
            textbox.Loaded += TextBox_Loaded;
        }

        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            textbox.Loaded -= TextBox_Loaded;
            AddPasteHandlers();
        }

        /// <summary>
        /// The paste handlers resolve addresses pasted into the middle of the text; Unloaded removes them
        /// and Loaded adds them again.
        /// </summary>
        private void AddPasteHandlers()
        {
            // handledEventsToo makes sure the flag is set and cleared even when the text box
            // handles the paste itself.
            textbox.AddHandler(CommandManager.ExecutedEvent, new RoutedEventHandler(PasteExecuted), true);
            textbox.AddHandler(CommandManager.PreviewExecutedEvent, new RoutedEventHandler(BeforePasteExecuted), true);
            textbox.Unloaded += TextBox_Unloaded;
        }

        private void OnKeyDownTab()
        {
            // The argument tells the command whether left Shift is held, e.g. true for Shift+Tab.
            vm.KeyTabCommand?.Execute(Keyboard.IsKeyDown(Key.LeftShift));
        }

        private void OnKeyDownBack(KeyEventArgs e)
        {
            // Acts only with an empty text box and more than one item; the last item is never
            // removed here.
            if (string.IsNullOrEmpty(textbox.Text) &&
                vm.RecipientsItems.Count > 1)
            {
                if (hasSelectedResolvedRecipients)
                {
                    // Iterating backwards keeps RemoveAt from shifting items that are still to be
                    // checked.
                    for (var i = vm.RecipientsItems.Count - 1; i >= 0; i--)
                    {
                        var rec = vm.RecipientsItems[i];
                        var res = rec as eComposeMailPropertyResolvedAddresseItemVM;

                        if (res != null && res.IsSelected)
                            vm.RecipientsItems.RemoveAt(i);
                    }

                    hasSelectedResolvedRecipients = false;
                    ReleaseMouseCapture();
                }
                else
                    vm.RecipientsItems.RemoveAt(vm.RecipientsItems.Count - 2);

                e.Handled = true;
            }
        }

        private void OnKeyDownA(KeyEventArgs e)
        {
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control) &&
                string.IsNullOrEmpty(textbox.Text))
            {
                e.Handled = true;
                
                if (vm.RecipientsItems.Count > 1)
                    SelectAllResolvedRecipients();
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // With Alt held WPF reports Key.System, so the real key comes from SystemKey.
            var key = e.Key == Key.System ? e.SystemKey : e.Key;

            // Any key other than Backspace drops the recipient selection before the key is
            // handled.
            if (key != Key.Back)
                ChangeResolvedItems_IsSelected(false);

            switch (key)
            {
                case Key.Up:
                    // Up and Down return without calling base.OnPreviewKeyDown, so the combo box
                    // never sees them; with Alt held the suggestion stays put.
                    e.Handled = true;

                    if (IsDropDownOpen &&
                        ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != ModifierKeys.Alt))
                    {
                        vm.SelectPreviousSuggestion();
                    }

                    return;
                case Key.Down:
                    e.Handled = true;

                    if (IsDropDownOpen &&
                        ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != ModifierKeys.Alt))
                    {
                        vm.SelectNextSuggestion();
                    }

                    return;
                case Key.Home:
                    e.Handled = true;

                    if (IsDropDownOpen &&
                        ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != ModifierKeys.Alt))
                    {
                        vm.SelectFirstSuggestion();
                    }

                    break;
                case Key.End:
                    // End is not marked handled, so the text box can still act on it.
                    if (IsDropDownOpen &&
                        ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != ModifierKeys.Alt) &&
                        IsDropDownOpen)
                    {
                        vm.SelectLastSuggestion();
                    }

                    break;
                case Key.Enter:
                    // Enter is always swallowed; a suggestion is taken only while the drop-down is
                    // open.
                    e.Handled = true;
                    if (IsDropDownOpen)
                        vm.TryTakeSelectedSuggestion();
                    break;

                case Key.Tab:
                    // Tab is always swallowed and passed to the view model's command.
                    e.Handled = true;
                    OnKeyDownTab();
                    break;
                
                case Key.A:
                    OnKeyDownA(e);
                    break;

                case Key.Back:
                    OnKeyDownBack(e);
                    break;
            }

            base.OnPreviewKeyDown(e);
        }
    }
}
