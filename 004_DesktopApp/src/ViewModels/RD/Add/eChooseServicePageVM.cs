using DesktopApp.Commands;
using MVVM;
using System;
using System.Windows.Input;

namespace DesktopApp.ViewModels.RD.Add
{
    class eChooseServicePageVM : eBaseVM
    {
        #region fields

        public EventHandler OnRequestAddService;
        private string service;
        
        private bool isWaitingUser;
        private bool isProceedEnabled;
        private string errorText;

        private ICommand proceedCommand;

        #endregion

        #region properties

        public string Email { get; set; }

        public string Service
        {
            get { return service; }
            set
            {
                if (service != value)
                {
                    service = value;
                    OnServiceChanged();
                    OnPropertyChanged(nameof(Service));
                }
            }
        }

        public bool IsWaitingUser
        {
            get { return isWaitingUser; }
            set { SetProperty(ref isWaitingUser, value); }
        }

        public bool IsProceedEnabled
        {
            get { return isProceedEnabled; }
            set { SetProperty(ref isProceedEnabled, value); }
        }
        
        public string ErrorText
        {
            get { return errorText; }
            set { SetProperty(ref errorText, value); }
        }
        #endregion

        public ICommand ProceedCommand
        {
            get
            {
                return proceedCommand ?? (proceedCommand = new RelayCommand(p =>
                {
                    ClearError();
                    OnRequestAddService?.Invoke(this, EventArgs.Empty);
                }));
            }
        }

        private void ClearError()
        {
            ErrorText = null;
        }

        #region logics

        // изменен сервис
        private void OnServiceChanged()
        {
            ClearError();

            IsProceedEnabled = !string.IsNullOrEmpty(Service);
        }

        #endregion
    }
}
