/*
 * Describes a button whose text, command and automation name are set once in the constructor. Its
 * IsEnabled flag defaults to true and notifies bindings when it changes.
 */
using System.Windows.Input;
using MVVM;

namespace DesktopApp.ViewModels
{
    internal class eNavigatorQueryButtonVM :
        eBaseVM
    {
        private bool isEnabled;

        public eNavigatorQueryButtonVM(
            string _text,
            ICommand _command,
            string _automationName,
            bool _isEnabled = true)
        {
            Text = _text;
            Command = _command;
            IsEnabled = _isEnabled;
            AutomationName = _automationName;
        }

        public string AutomationName { get; }

        public string Text { get; }

        public ICommand Command { get; }

        public bool IsEnabled
        {
            get => isEnabled;
            set => SetProperty(ref isEnabled, value);
        }
    }
}
