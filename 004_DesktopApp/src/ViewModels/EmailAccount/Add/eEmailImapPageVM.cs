/*
 * Defines the IMAP settings page: the shared protocol settings page with the label "IMAP" passed
 * to its base.
 */
using System;
using xClientInterfaces;

namespace DesktopApp.ViewModels.EmailAccount.Add
{
    internal class eEmailImapPageVM : eEmailAddProtocolSettingsPageVM
    {
        public eEmailImapPageVM(Action<eEmailAddPageBaseVM> _proceedAction) : base(_proceedAction, "IMAP")
        {
        }
    }
}
