/*
 * Context menu model for the mail compose editor. The owner supplies two callbacks and sets the
 * flags that enable each menu item. ContextMenuCommand passes its command parameter to the action
 * callback as a string, and AddSuggestionCommand calls the add-to-dictionary callback. A null
 * callback makes either command do nothing. Each flag raises a change notification through
 * SetProperty when its value changes.
 */
using DesktopApp.Commands;
using MVVM;
using System;
using System.Windows.Input;

namespace DesktopApp.ViewModels.EmailComposing.TextFormatting
{
    internal class ComposeMailContextMenuVM : eBaseVM
    {
        /// <summary>
        /// Receives the menu command's parameter, which is cast to string before the call.
        /// </summary>
        private Action<string> OnAction;
        private Action OnAddToDictionary;

        /// <summary>
        /// Both commands are created once here, and their properties have only getters, so the same
        /// instances stay bound for the life of the menu.
        /// </summary>
        public ComposeMailContextMenuVM(Action<string> _action, Action _addSuggestion)
        {
            OnAction = _action;
            OnAddToDictionary = _addSuggestion;
            // A null parameter passes the cast, but a parameter that is not a string throws
            // InvalidCastException.
            ContextMenuCommand = new RelayCommand((obj) => OnAction?.Invoke((string)obj), null);
            // The command parameter is ignored.
            AddSuggestionCommand = new RelayCommand((_) => OnAddToDictionary?.Invoke(), null);
        }
        public ICommand ContextMenuCommand { get; }
        public ICommand AddSuggestionCommand { get; }

        /// <summary>
        /// Each of the following flags only enables or disables one menu item; the owner is
        /// expected to refresh them before the menu opens.
        /// </summary>
        private bool isUndoEnabled;
        public bool IsUndoEnabled
        {
            get => isUndoEnabled;
            set => SetProperty(ref isUndoEnabled, value);
        }

        private bool isRedoEnabled;
        public bool IsRedoEnabled
        {
            get => isRedoEnabled;
            set => SetProperty(ref isRedoEnabled, value);
        }

        private bool isCutEnabled;
        public bool IsCutEnabled
        {
            get => isCutEnabled;
            set => SetProperty(ref isCutEnabled, value);
        }

        private bool isCopyEnabled;
        public bool IsCopyEnabled
        {
            get => isCopyEnabled;
            set => SetProperty(ref isCopyEnabled, value);
        }

        private bool isPasteEnabled;
        public bool IsPasteEnabled
        {
            get => isPasteEnabled;
            set => SetProperty(ref isPasteEnabled, value);
        }

        private bool isPasteAsPlainTextEnabled;
        public bool IsPasteAsPlainTextEnabled
        {
            get => isPasteAsPlainTextEnabled;
            set => SetProperty(ref isPasteAsPlainTextEnabled, value);
        }

        private bool isSelectallEnabled;
        public bool IsSelectallEnabled
        {
            get => isSelectallEnabled;
            set => SetProperty(ref isSelectallEnabled, value);
        }

        /// <summary>
        /// Marks whether any spelling suggestions exist to show in the menu.
        /// </summary>
        private bool hasSuggestions;
        public bool HasSuggestions
        {
            get => hasSuggestions;
            set => SetProperty(ref hasSuggestions, value);
        }

        /// <summary>
        /// Enables the menu item that runs AddSuggestionCommand.
        /// </summary>
        private bool isAddWordToDictionaryEnabled;
        public bool IsAddWordToDictionaryEnabled
        {
            get => isAddWordToDictionaryEnabled;
            set => SetProperty(ref isAddWordToDictionaryEnabled, value);
        }
    }
}
