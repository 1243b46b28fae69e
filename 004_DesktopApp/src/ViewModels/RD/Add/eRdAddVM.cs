using DesktopApp.Enums;
using DesktopApp.Extensions;
using DesktopApp.Services.Singleton;
using DesktopApp.Utils;
using DesktopApp.ViewModels.RD.Authorization;
using System;
using System.Linq;
using xClientInterfaces;

namespace DesktopApp.ViewModels.RD.Add
{
    class eRdAddVM : BaseVM, IDisposable
    {
        private iEmailAccount emailAccount;
        private iRDAccounts rdAccounts;
        private readonly bool predefinedService;
        
        private eRdAddStage stage;
        private eRdAuthorizationExVM authDataContext;
        private eChooseServicePageVM chooseServiceDataContext;

        #region constructors

        public eRdAddVM(Navigation.INavigator _navigator, Action<object> _goBack, iEmailAccount _emailAccount, string _service = null) : base(_navigator, _goBack, _emailAccount.Email)
        {
            this.emailAccount = _emailAccount;
            this.rdAccounts = _emailAccount.RDAccounts;

            ChooseServiceDataContext = new eChooseServicePageVM { OnRequestAddService = OnRequestAddService, Email = Email };
            ChooseServiceDataContext.IsWaitingUser = true;
            Stage = eRdAddStage.SERVICE_PAGE;

            // переданный сервис
            if (_service != null)
            {
                this.predefinedService = true;
                ChooseServiceDataContext.Service = _service;
                CreateRdClient(_service);
            }
            // пробуем вычислить
            else
            {
                ChooseServiceDataContext.Service = Email.GetEmailProvider();
            }
        }

        #endregion

        #region properties

        public eRdAddStage Stage
        {
            get { return stage; }
            private set { SetProperty(ref stage, value); }
        }

        public eRdAuthorizationExVM AuthDataContext
        {
            get { return authDataContext; }
            private set { SetProperty(ref authDataContext, value); }
        }

        public eChooseServicePageVM ChooseServiceDataContext
        {
            get { return chooseServiceDataContext; }
            private set { SetProperty(ref chooseServiceDataContext, value); }
        }

        #endregion

        #region handlers

        // запрошено добавление
        private void OnRequestAddService(object sender, EventArgs e)
        {
            string s = ChooseServiceDataContext.Service;
            CreateRdClient(s);
        }

        #endregion

        #region cleanup

        protected override void CleanUpManagedResources()
        {
            SafeDisposeAuthDataContext();
            emailAccount = null;
            if (rdAccounts != null)
            {
                rdAccounts = null;
            }

            base.CleanUpManagedResources();
        }

        private void SafeDisposeAuthDataContext()
        {

            if (AuthDataContext != null)
            {
                AuthDataContext.Dispose();
                AuthDataContext.OnServiceNotFound -= AuthDataContext_OnServiceNotFound;
                AuthDataContext = null;
            }
        }

        #endregion

        #region logics

        // запускает процесс создания клиента
        private void CreateRdClient(string _service)
        {
            // проверим на валидность
            string v = _service?.Trim();
            if (!v.IsValidService())
            {
                ChooseServiceDataContext.ErrorText = Properties.Resources.RDAddPage_ServiceNameIncorrect;
                return;
            }

            // проверим, такой аккаунт еще не был добавлен в это письмо
            if (rdAccounts.Find(v) != null)
            {
                ChooseServiceDataContext.ErrorText = Properties.Resources.RDAuthorizationPage_AccountAlreadyAdded;
                return;
            }
            
            // запускаем процесс добавления
            iRDAAddExecutor r = rdAccounts.GetAddExecutor(v);
            r.AddingStateChange += RdAccounts_AddingStateChange;
            eRDAccountAddStartResult s = r.Start();
            // если процесс пошел - будем ждать
            if (s == eRDAccountAddStartResult.SUCCESS)
            {
                // не даем ввод
                ChooseServiceDataContext.IsWaitingUser = false;
                ChooseServiceDataContext.IsProceedEnabled = false;
            }
            // не пошел - покажем ошибку
            else
            {
                ChooseServiceDataContext.ErrorText = Properties.Resources.Localization_AnErrorHasOccured;
            }
        }

        // создаётся новый аккаунт - для проверки есть ли уже в почте такой же стэлснет аккаунт
        private void RdAccounts_AddingStateChange(object sender, RDAddStateChangeEventArgs e)
        {
            var r = (iRDAAddExecutor)sender;
            if (r.IsComplete)
            {
                r.AddingStateChange -= RdAccounts_AddingStateChange;
            }

            // когда аккаунт создан - перейдем к авторизации
            if (r.IsSuccess)
            {
                iRDAccount a = rdAccounts.Find(r.ServiceId);
                if (a == null)
                {
                    return;
                }

                // кинем его на авторизацию
                AuthDataContext = new eRdAuthorizationExVM(navigator, s => GoBackExecute(s), a);
                AuthDataContext.OnServiceNotFound += AuthDataContext_OnServiceNotFound;
                // обновим список аккаунтов у соответствующей почты
                EmailAccountVM account = App.GetService<IWindowService>().MainVM.EmailAccounts.FirstOrDefault(ea => ea.Email == Email);
                account?.ResetRdAccounts();
                // сменим страницу добавления почты
                Stage = eRdAddStage.AUTH;
            }
            // не добавился - вернем ввод и покажем ошибку
            else if (r.IsComplete)
            {
                if (!predefinedService)
                {
                    ChooseServiceDataContext.IsWaitingUser = true;
                }
                ChooseServiceDataContext.IsProceedEnabled = true;
                ChooseServiceDataContext.ErrorText = r.Result == eRDAAddExecutorResult.FAIL_BY_SERVICE_SERVICE_NOT_FOUND
                    ? Properties.Resources.Process_ES_SERVICE_NOT_FOUND
                    : Properties.Resources.Localization_AnErrorHasOccured;
            }
        }

        // сервиса на котором ищем аккаунт не существует
        private void AuthDataContext_OnServiceNotFound(object sender, EventArgs e)
        {
            SafeDisposeAuthDataContext();
            Stage = eRdAddStage.SERVICE_PAGE;
            if (!predefinedService)
            {
                ChooseServiceDataContext.IsWaitingUser = true;
            }
            ChooseServiceDataContext.IsProceedEnabled = true;
            ChooseServiceDataContext.ErrorText = Properties.Resources.Process_ES_SERVICE_NOT_FOUND;
        }

        #endregion
    }
}
