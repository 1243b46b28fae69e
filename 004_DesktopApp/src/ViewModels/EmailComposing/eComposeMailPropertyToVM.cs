/*
 * The "To" field of the compose page. Besides the recipient field it carries the buttons that show
 * the Cc and Bcc fields; the compose view model hides each button once its field is shown.
 */
using DesktopApp.Commands;
using DesktopApp.Enums;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace DesktopApp.ViewModels.EmailComposing
{
    internal class eComposeMailPropertyToVM : eComposeMailPropertyAddresseVM
    {
        private bool isCCButtonVisible;
        private bool isBCCButtonVisible;

        public eComposeMailPropertyToVM(Action _onRequestShowCc, Action _onRequestShowBcc, Func<List<string>> _onRequestGetContacts)
            : base(eComposeMailPropertyType.TO, _onRequestGetContacts, true)
        {
            ShowCcCommand = new RelayCommand(p => _onRequestShowCc?.Invoke());
            ShowBccCommand = new RelayCommand(p => _onRequestShowBcc?.Invoke());
        }

        public bool IsCCButtonVisible
        {
            get => isCCButtonVisible;
            set => SetProperty(ref isCCButtonVisible, value);
        }

        public bool IsBCCButtonVisible
        {
            get => isBCCButtonVisible;
            set => SetProperty(ref isBCCButtonVisible, value);
        }

        public ICommand ShowCcCommand { get; }

        public ICommand ShowBccCommand { get; }
    }
}
