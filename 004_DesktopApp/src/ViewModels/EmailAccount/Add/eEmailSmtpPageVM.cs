/*
 * Defines the SMTP settings page: the shared protocol settings page with the label "SMTP" passed
 * to its base.
 */
using System;
using xClientInterfaces;

namespace DesktopApp.ViewModels.EmailAccount.Add
{
    internal class eEmailSmtpPageVM : eEmailAddProtocolSettingsPageVM
    {
        public eEmailSmtpPageVM(Action<eEmailAddPageBaseVM> _proceedAction) : base(_proceedAction, "SMTP")
        {
        }
    }
}
