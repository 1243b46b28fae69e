/*
 * An item of a recipient field's RecipientsItems. The resolved addressees come first; the last
 * item is the base itself and stands for the input box where the next address is typed, which
 * shows its Owner field.
 */
using MVVM;

namespace DesktopApp.ViewModels.EmailComposing
{
    internal class eComposeMailPropertyAddresseItemVMBase : eBaseVM
    {
        public eComposeMailPropertyAddresseItemVMBase(eComposeMailPropertyAddresseVM _owner)
        {
            Owner = _owner;
        }

        public eComposeMailPropertyAddresseVM Owner { get; }
    }
}
