/*
 * One field of the compose property grid (from, to, cc, bcc, subject). Tab presses in the field
 * come through KeyTabCommand (true when Shift is held) and go to OnTabAction, which the compose view
 * model sets to move focus along its fields. Focus() asks the view to focus the field through
 * IsFocused.
 */
using DesktopApp.Commands;
using DesktopApp.Enums;
using DesktopApp.Interfaces;
using MVVM;
using System;
using System.Windows.Input;

namespace DesktopApp.ViewModels.EmailComposing
{
    internal class ComposeMailPropertyVM : eBaseVM, IFocusable
    {
        private bool isVisible;
        private bool isFocused;
        private string subjectText;

        public ComposeMailPropertyVM(eComposeMailPropertyType _type, bool _isVisible)
        {
            Type = _type;
            isVisible = _isVisible;
            KeyTabCommand = new RelayCommand(p => OnTabAction?.Invoke(this, p is bool isShift && isShift));
        }

        public eComposeMailPropertyType Type { get; }

        public bool IsVisible
        {
            get => isVisible;
            set => SetProperty(ref isVisible, value);
        }

        public bool IsFocused
        {
            get => isFocused;
            set => SetProperty(ref isFocused, value);
        }

        public string SubjectText
        {
            get => subjectText;
            set => SetProperty(ref subjectText, value);
        }

        public ICommand KeyTabCommand { get; }

        internal Action<IFocusable, bool> OnTabAction { get; set; }

        public void Focus()
        {
            // Reset first so a field that already had the flag raises the change again.
            IsFocused = false;
            IsFocused = true;
        }
    }
}
