/*
 * A resolved addressee of a recipient field: its address, the service's check result from the last
 * send attempt (NONE when it passed or was not checked), and whether it is selected in the field
 * (Ctrl+A, then Backspace removes the selected ones).
 */
using DesktopApp.Commands;
using DesktopApp.Enums;
using System.Windows.Input;

namespace DesktopApp.ViewModels.EmailComposing
{
    internal class eComposeMailPropertyResolvedAddresseItemVM : eComposeMailPropertyAddresseItemVMBase
    {
        private eUIRecipientCheckFailReason checkFail;
        private bool isSelected;

        public eComposeMailPropertyResolvedAddresseItemVM(eComposeMailPropertyAddresseVM _owner, string _email) : base(_owner)
        {
            Email = _email;
            RemoveCommand = new RelayCommand(p => Owner.RemoveRecipient(this), p => Owner.IsEditable);
        }

        public string Email { get; }

        public eUIRecipientCheckFailReason CheckFail
        {
            get => checkFail;
            set
            {
                if (SetProperty(ref checkFail, value))
                {
                    OnPropertyChanged(nameof(HasCheckFail));
                }
            }
        }

        public bool HasCheckFail => CheckFail != eUIRecipientCheckFailReason.NONE;

        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }

        public ICommand RemoveCommand { get; }
    }
}
