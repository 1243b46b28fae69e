/*
 * The "From" row of the compose property grid. The sender and its services are the compose view
 * model's EmailAccount, CurrentService and ChangeServiceCommand, which the row shows.
 */
using DesktopApp.Enums;

namespace DesktopApp.ViewModels.EmailComposing
{
    internal class eComposeMailPropertyFromVM : ComposeMailPropertyVM
    {
        public eComposeMailPropertyFromVM() : base(eComposeMailPropertyType.FROM, true)
        {
        }
    }
}
