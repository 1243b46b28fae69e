/*
 * A wizard page that lets the user pick an email provider. Each of six commands clears any shown
 * error and passes one fixed EmailProvider to the owner's callback. The page has no proceed action
 * (the base receives null), and Proceed returns false, so the shared proceed command does nothing
 * on this page. Each command is created on first read and then cached.
 */
using DesktopApp.Enums;
using DesktopApp.Utils;
using MVVM;
using System;
using System.Windows.Input;

namespace DesktopApp.ViewModels.EmailAccount.Add
{
    internal class eChooseEmailProviderPageVM : eEmailAddPageBaseVM
    {
        private readonly Action<EmailProvider> onEmailProviderChoosed;

        public eChooseEmailProviderPageVM(Action<EmailProvider> _onAction)
            : base(null)
        {
            onEmailProviderChoosed = _onAction;
        }

        /// <summary>
        /// Returning false keeps the base ProceedCommand from ever calling the proceed action.
        /// </summary>
        protected override bool Proceed()
        {
            return false;
        }

        /// <summary>
        /// The error is cleared first so a message from an earlier failed attempt does not remain
        /// once a new provider is picked.
        /// </summary>
        private void OnChoosed(EmailProvider _provider)
        {
            ClearError();
            onEmailProviderChoosed?.Invoke(_provider);
        }

        private ICommand chooseOutlookCommand;
        public ICommand ChooseOutlookCommand
        {
            get => chooseOutlookCommand ?? (chooseOutlookCommand = new eDelegateCommand(() => { OnChoosed(EmailProvider.OUTLOOK); }));
        }

        private ICommand chooseOfficeCommand;
        public ICommand ChooseOfficeCommand
        {
            get => chooseOfficeCommand ?? (chooseOfficeCommand = new eDelegateCommand(() => { OnChoosed(EmailProvider.OFFICE); }));
        }

        private ICommand chooseExchangeCommand;
        public ICommand ChooseExchangeCommand
        {
            get => chooseExchangeCommand ?? (chooseExchangeCommand = new eDelegateCommand(() => { OnChoosed(EmailProvider.EXCHANGE); }));
        }

        private ICommand chooseGmailCommand;
        public ICommand ChooseGmailCommand
        {
            get => chooseGmailCommand ?? (chooseGmailCommand = new eDelegateCommand(() => { OnChoosed(EmailProvider.GMAIL); }));
        }

        private ICommand chooseImapSmtpCommand;
        public ICommand ChooseImapSmtpCommand
        {
            get => chooseImapSmtpCommand ?? (chooseImapSmtpCommand = new eDelegateCommand(() => { OnChoosed(EmailProvider.IMAP_SMTP); }));
        }

        private ICommand choosePop3SmtpCommand;
        public ICommand ChoosePop3SmtpCommand
        {
            get => choosePop3SmtpCommand ?? (choosePop3SmtpCommand = new eDelegateCommand(() => { OnChoosed(EmailProvider.POP3_SMTP); }));
        }
    }
}
