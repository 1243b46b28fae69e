/*
 * Immutable pairing of a button caption with its command for a navigator query.
 */
using System.Windows.Input;

namespace DesktopApp.ViewModels
{
    internal class NavigatorQueryButtonVM : ViewModelBase
    {
        public string Text { get; }

        public ICommand Command { get; }

        public NavigatorQueryButtonVM(string _text, ICommand _command)
        {
            Text = _text;
            Command = _command;
        }
    }
}
