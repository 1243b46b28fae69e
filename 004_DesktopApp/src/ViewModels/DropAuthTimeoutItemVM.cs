/*
 * Wraps an eDropAuthorizationTimeout value, fixed at construction, with a Text that is assigned
 * separately and notifies bindings when it changes.
 */
using MVVM;
using xClientInterfaces;

namespace DesktopApp.ViewModels
{
    internal class DropAuthTimeoutItemVM :
        eBaseVM
    {
        private string text;

        public DropAuthTimeoutItemVM(
            eDropAuthorizationTimeout _value)
        {
            Value = _value;
        }

        public eDropAuthorizationTimeout Value { get; }

        public string Text
        {
            get => text;
            set => SetProperty(ref text, value);
        }
    }
}
