using DesktopApp.Enums;
using DesktopApp.Extensions;
using DesktopApp.Navigation;
using DesktopApp.Utils;
using MVVM;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using xClientInterfaces;

namespace DesktopApp.ViewModels.RD.Authorization
{
    class eRdAuthorizationExVM : BaseVM, IDisposable, iAuthorizationNavigator
    {
        #region Обработчики событий

        public event EventHandler OnServiceNotFound;

        #endregion

        #region Fields

        private iRDAccount rdAccount;
        private iRDAuthorizationExecutor rdExecutor;
        private bool waitingForLogout = false; // флаг что требуется логаут и вызван логаут аккаунта, ждем оповещения. обработать оповещение когда придет и запустить - авторизацию
        private bool isRestoringAvailable = false;

        #endregion

        #region Private properties

        private eAuthorizePageBaseVM page;
        private string errorText;
        private string serviceName;

        #endregion

        #region Properties

        public eAuthorizePageBaseVM Page
        {
            get { return page; }
            private set
            {
                if (page != value)
                {
                    page?.Dispose();
                    page = value;
                    OnPropertyChanged(nameof(Page));
                }
            }
        }

        public string ErrorText
        {
            get { return errorText; }
            private set { SetProperty(ref errorText, value); }
        }

        public override string Service
        {
            get { return rdAccount?.ClientId.ServiceId ?? serviceName; }
            set
            {
                if (SetProperty(ref serviceName, value))
                {
                    // сменили сервис
                    // аккаунт больше не актуален, его нужно инициализировать заново через GetAuthorizingExecutor()
                    if (rdAccount?.ClientId.ServiceId != serviceName)
                    {
                        rdAccount = null;
                    }
                }
            }
        }

        public ObservableCollection<eUserServiceDomainVM> UserDomains { get; } // коллекция доменов пользователя на данном сервисе

        #endregion

        #region Constructors

        public eRdAuthorizationExVM(INavigator _navigator, Action<object> _goBack, iRDAccount _rd) : base(_navigator, _goBack, _rd.ClientId.EmailLogin)
        {
            rdAccount = _rd;
            rdAccount.StateChanged += RdAccount_StateChanged;
            UserDomains = new ObservableCollection<eUserServiceDomainVM>();
            UserDomains.Init(rdAccount);
            OpenStartPage();
            OnRequestAuth();
        }

        #endregion

        private void OpenStartPage()
        {
            Page = new eAuthStartPageVM(this) { OnRequestAuth = OnRequestAuth };
        }

        #region Authorization requests

        // отправка запроса авторизации
        private void OnRequestAuth()
        {
            ClearError();
            // спросим аккаунт, разлогинен ли
            if (IsAccountLoggedOut())
            {
                StartAuthorization();
                return;
            }
            // запрос авторизации, но почта не разлогинена - разлогин и повторный запрос на авторизацию когда почта разлогинится
            waitingForLogout = true;
            // выполняем разлогин
            rdAccount.Logout();
            // перейдем в состояние ожидания разлогина, для отображения анимации процесса и запрета ввода
            Page.DisableProceedButton();
            navigator.StartProcess(eProcesses.RD_AUTHORIZATION);
        }

        // запускает процесс аутентификации (stealthnet)
        private iRDAuthorizationExecutor StartAuthorization()
        {
            // если ранее создавался - освобождается
            SafeDisposeRdExecutor();

            rdExecutor = rdAccount.GetAuthorizingExecutor();
            rdExecutor.StateChange += RdAccount_AuthorizationStateChange;
            eRDAccountAuthorizeStartResult r = rdExecutor.Start();
            // если было выполнено успешно, значит процесс пойдет в асинхронном режиме, будем слушать события авторизации
            if (r == eRDAccountAuthorizeStartResult.SUCCESS)
            {
                // перейдем в состояние ожидания аутентификации, для отображения анимации процесса и запрета ввода
                Page.DisableProceedButton();
                navigator.StartProcess(eProcesses.RD_AUTHORIZATION);
            }
            // нет - показать ошибку
            else
            {
                SafeDisposeRdExecutor();
                Page.EnableProceedButton();
                SetError(Properties.Resources.Localization_AnErrorHasOccured);
            }

            return rdExecutor;
        }

        #endregion

        #region Error handler

        // очистить ошибки и убрать их из интерфейса
        public void ClearError()
        {
            ErrorText = null;
        }

        // выставить ошибку
        public void SetError(string _error)
        {
            ErrorText = _error;
        }

        #endregion

        #region RD account status changed handlers

        // rd account
        private void RdAccount_StateChanged(object sender, RDStateChangeEventArgs e)
        {
            // если ожидаем логаут, и он наступил - запустим авторизацию
            if (waitingForLogout && IsAccountLoggedOut())
            {
                waitingForLogout = false;
                StartAuthorization();
            }
        }

        // состояние процесса авторизации изменилось
        private void RdAccount_AuthorizationStateChange(object sender, RDAuthorizationStateEventArgs e)
        {
            if (rdExecutor == null)
            {
                return;
            }

            // получена рекомендованная/новая версия приложения, проверим на нее
            if (e.PrevState == eRDAuthorizationState.LOGIN_STARTING || e.PrevState == eRDAuthorizationState.REGISTRATION_STARTING)
            {
                UpdateVersionRecommended();
            }

            switch (e.CurrState)
            {
                case eRDAuthorizationState.CANCELLED:
                case eRDAuthorizationState.CRYPTO_CHANNEL_STARTING:
                    break; // ничего не делаем, эти состояния

                case eRDAuthorizationState.INITIALIZING_FAIL: // возникла ошибка при инициализации процесса регистарции, ошибка внутренняя, на сервер ничего не отсылали
                    OnAccountStateInitializingFail(e.PrevState);
                    break;

                case eRDAuthorizationState.CONNECT_FAIL: // возникла ошибка при соединении
                    OnAccountStateConnectFail();
                    break;

                case eRDAuthorizationState.ENTER_FAIL: // процесс вошел в состояние ошибки
                    OnAccountStateEnterFail(e.PrevState);
                    break;

                case eRDAuthorizationState.ENTERED: // пользователь вошел
                    OnAccountStateEntered(e.PrevState);
                    break;

                case eRDAuthorizationState.WAIT_APPROVE_CODE:
                    OnAccountStateWaitApproveCode(e.PrevState);
                    break;

                case eRDAuthorizationState.WAIT_AUTH_CHECK:
                    OnAccountStateWaitAuthCheck(e.PrevState);
                    break;

                case eRDAuthorizationState.WAIT_AUTH_SET:
                    OnAccountStateWaitAuthSet(e.PrevState);
                    break;

                case eRDAuthorizationState.LOGIN_STARTING:
                    OnAccountLoginStarting();
                    break;

                case eRDAuthorizationState.REGISTRATION_STARTING:
                    OnAccountRegistrationStarting();
                    break;

                default:
                    OnAccountStateProcessing();
                    break;
            }
        }

        // вход вошел в состояние ошибки
        private void OnAccountStateEnterFail(eRDAuthorizationState _prevState)
        {
            // сервис не найден - никак не обрабатываем, создатель вызывающий должен сам очищать этот сервис и перенаправить куда-нибудь
            if (rdExecutor.CurrentFail == eRDAuthorizationExecutorFail.ES_SERVICE_NOT_FOUND)
            {
                OnServiceNotFound?.Invoke(this, EventArgs.Empty);
                if (IsDisposedOrDisposing)
                {
                    return;
                }
            }

            ClearError();

            // переводим на стартовую страницу
            MoveToStartPageByFail();
            
            // обработаем результат в зависимости от того, на какой стадии находились
            switch (_prevState)
            {
                case eRDAuthorizationState.REGISTRATION_STARTING:
                case eRDAuthorizationState.LOGIN_STARTING:
                    ShowEnterResult(rdExecutor.CurrentFail, rdExecutor.NextTryAfter);
                    break;

                case eRDAuthorizationState.START_APPROVE_CODE:
                    ShowApproveCodeResult(rdExecutor.CurrentFail, rdExecutor.NextTryAfter);
                    break;

                case eRDAuthorizationState.START_AUTH_CHECK:
                    ShowAuthCheckResult(rdExecutor.CurrentFail, rdExecutor.NextTryAfter);
                    break;

                case eRDAuthorizationState.START_AUTH_RESTORE:
                    ShowAuthRestoreResult(rdExecutor.CurrentFail, rdExecutor.NextTryAfter);
                    break;

                case eRDAuthorizationState.START_AUTH_SET:
                    ShowAuthSetResult(rdExecutor.CurrentFail, rdExecutor.NextTryAfter);
                    break;

                case eRDAuthorizationState.WAIT_AUTH_SET:
                    ShowAuthSetResult(rdExecutor.CurrentFail, rdExecutor.NextTryAfter);
                    break;
            }

            if (ErrorText == null)
            {
                ErrorText = Properties.Resources.Localization_AnErrorHasOccured;
            }
        }

        // перемещает на стартовую страницу при возникновении ошибки
        private void MoveToStartPageByFail()
        {
            OpenStartPage();
            Page.EnableProceedButton();
            navigator.EndProcess();
        }

        // подключение вошло в состояние ошибки
        private void OnAccountStateConnectFail()
        {
            // покажем ошибку с кодом
            ErrorText = rdExecutor.State.GetResource();

            // вернем на стартовую страницу
            MoveToStartPageByFail();
        }

        // вход вошел в состояние успеха
        private void OnAccountStateEntered(eRDAuthorizationState _prevState)
        {
            // назначим сервис пользователю
            serviceName = rdAccount.ClientId.ServiceId;
            // результат установим в положительный
            Result = true;
            // вернемся обратно
            GoBackExecute(this);
        }

        // ошибка при иницциализации входа/регистрации - ошибка внутренняя, на сервер ничего не отсылали
        private void OnAccountStateInitializingFail(eRDAuthorizationState _prevState)
        {
            ErrorText = rdExecutor.State.GetResource();

            Page.EnableProceedButton();
            navigator.EndProcess();
        }

        // при ввозврате состояния авторизации - дать возможность ввести проверочный пароль
        private void OnAccountStateWaitAuthCheck(eRDAuthorizationState _prevState)
        {
            // обеспечим страницу авторизации, для ввода проверочного пароля
            if (!(Page is eCheckPasswordPageVM))
            {
                Page = new eCheckPasswordPageVM(this) { OnRequestProceed = RequestCheckPassword, OnRequestRestore = RequestRestorePassword, IsRestoringAvailable = isRestoringAvailable };
            }

            // если далее следует повтор - отобразим ответ сервера на предыдущую попытку
            if (_prevState == eRDAuthorizationState.START_AUTH_CHECK)
            {
                ShowAuthCheckResult(rdExecutor.CurrentFail, rdExecutor.NextTryAfter);
            }
            else if (_prevState != eRDAuthorizationState.LOGIN_STARTING &&
                     _prevState != eRDAuthorizationState.START_APPROVE_CODE)
            {
                return;
            }

            // дать возможность ввода
            Page.IsWaitingUser = true;
            navigator.EndProcess();
        }

        // при возврате состояния входа - дать возможность ввести код подтверждения
        private void OnAccountStateWaitApproveCode(eRDAuthorizationState _prevState)
        {
            // обеспечим страницу авторизации
            if (!(Page is eApproveCodePageVM))
            {
                Page = new eApproveCodePageVM(this, rdExecutor.PhoneNumberHint) { RequestProceed = RequestCheckApproveCode, RequestResend = RequestResendCode };
            }

            // в зависимости от того, как было завершено ожидание кода подтверждения, обработаем
            switch (_prevState)
            {
                // если далее следует повтор - отобразим ответ сервера на предыдущую попытку
                case eRDAuthorizationState.START_APPROVE_CODE:
                    ShowApproveCodeResult(rdExecutor.CurrentFail, rdExecutor.NextTryAfter);
                    break;

                // получили подпись пина первого, одну подпись пришлем
                case eRDAuthorizationState.START_APPROVE_CODE_RESEND_REQ:
                    ((eApproveCodePageVM)Page).OnWaitApproveCode();
                    break;

                case eRDAuthorizationState.REGISTRATION_STARTING:
                case eRDAuthorizationState.START_AUTH_RESTORE:
                    break;

                default:
                    return;
            }

            // дать возможность ввода
            Page.IsWaitingUser = true;
            navigator.EndProcess();
        }

        // при возврате состояния регистрации - дать возможность ввести новый проверочный пароль
        private void OnAccountStateWaitAuthSet(eRDAuthorizationState _prevState)
        {
            // обеспечим страницу
            if (!(Page is eSetPasswordPageVM))
            {
                Page = new eSetPasswordPageVM(this) { OnRequestSetPassword = RequestSetPassword };
            }

            // если после нужен повтор - покажем результаты предыдущей попытки
            if (_prevState == eRDAuthorizationState.START_AUTH_CHECK && rdExecutor.CurrentFail == eRDAuthorizationExecutorFail.CHKP_OBSOLETE)
            {
                ShowAuthCheckResult(rdExecutor.CurrentFail, rdExecutor.NextTryAfter);
            }

            // дать возможность ввода
            Page.IsWaitingUser = true;
            navigator.EndProcess();
        }

        // начало процесса входа
        private void OnAccountLoginStarting()
        {
            isRestoringAvailable = true;
            OnAccountStateProcessing();
        }

        // начало процесса регистрации
        private void OnAccountRegistrationStarting()
        {
            isRestoringAvailable = false;
            OnAccountStateProcessing();
        }

        #region rd account - user requests

        // просит выполнить регистрацию с новым проверочным паролем
        private void RequestSetPassword(string _password)
        {
            // если в неправильном состоянии или закончена работа
            if (rdExecutor == null || rdExecutor.State != eRDAuthorizationState.WAIT_AUTH_SET)
            {
                return;
            }

            // отошлем результат
            if (rdExecutor.SetupPassword(_password) == eRDExecutorStartResult.SUCCESS)
            {
                Page.DisableUI();
                navigator.StartProcess(eProcesses.RD_SETTING_PASSWORD);
            }
            // что-то пошло не так, плохое состояние выполнившегося executor-а, например - он закончил работу, но мы получили обработчик
            // окно уже закрыто, поэтому ничего показать не получится
            else
            {
                ErrorText = Properties.Resources.Localization_AnErrorHasOccured;
            }
        }

        // просит выполнить процесс восстановления
        private void RequestRestorePassword()
        {
            // если в неправильном состоянии или закончена работа
            if (rdExecutor == null || rdExecutor.State != eRDAuthorizationState.WAIT_AUTH_CHECK)
            {
                return;
            }

            // отошлем результат
            if (rdExecutor.RestoreStart() == eRDExecutorStartResult.SUCCESS)
            {
                Page.DisableUI();
                navigator.StartProcess(eProcesses.RD_RESTORING_PASSWORD);
            }
            // что-то пошло не так, плохое состояние выполнившегося executor-а, например - он закончил работу, но мы получили обработчик
            // окно уже закрыто, поэтому ничего показать не получится
            else
            {
                ErrorText = Properties.Resources.Localization_AnErrorHasOccured;
            }
        }

        // просит выполнить проверку имеющегося пароля
        private void RequestCheckPassword(string _password)
        {
            // если в неправильном состоянии или закончена работа
            if (rdExecutor == null || rdExecutor.State != eRDAuthorizationState.WAIT_AUTH_CHECK)
            {
                return;
            }

            // отошлем результат
            if (rdExecutor.CheckPassword(_password) == eRDExecutorStartResult.SUCCESS)
            {
                Page.DisableUI();
                navigator.StartProcess(eProcesses.RD_CHECKING_PASSWORD);
            }
            // что-то пошло не так, плохое состояние выполнившегося executor-а, например - он закончил работу, но мы получили обработчик
            // окно уже закрыто, поэтому ничего показать не получится
            else
            {
                ErrorText = Properties.Resources.Localization_AnErrorHasOccured;
            }
        }

        // просит выполнить переотправку кода
        private void RequestResendCode()
        {
            // если в неправильном состоянии или закончена работа
            if (rdExecutor == null || rdExecutor.State != eRDAuthorizationState.WAIT_APPROVE_CODE)
            {
                return;
            }

            // отошлем результат
            var r = rdExecutor.RequestApproveCodeResend();
            // вместо запуска процесса код будет находиться в ожидании подтверждения
        }

        // просит выполнить проверку кода подтверждения
        private void RequestCheckApproveCode(string _phone)
        {
            // если в неправильном состоянии или закончена работа
            if (rdExecutor == null || rdExecutor.State != eRDAuthorizationState.WAIT_APPROVE_CODE)
            {
                return;
            }

            // отошлем результат
            if (rdExecutor.SetupApproveCode(_phone.GetNumericSubstring()) == eRDExecutorStartResult.SUCCESS)
            {
                Page.DisableUI();
                navigator.StartProcess(eProcesses.RD_CHECKING_CODE);
            }
            // что-то пошло не так, плохое состояние выполнившегося executor-а, например - он закончил работу, но мы получили обработчик
            // окно уже закрыто, поэтому ничего показать не получится
            else
            {
                ErrorText = Properties.Resources.Localization_AnErrorHasOccured;
            }
        }

        #endregion

        // получена рекомендованная/новая версия приложения, проверим на нее
        private void UpdateVersionRecommended()
        {
            App.GetService<IAppVersionManager>().TryUpdateVersionRecommended(rdExecutor.VersionRecommended);
        }

        // процесс входит в стадию/переходит в стадии, которая не требует обработки (включая стоп!)
        private void OnAccountStateProcessing()
        {
            navigator.StartProcess(rdExecutor.State);
            Page.IsWaitingUser = false;
        }

        // когда разлогиненный пользователь - почта может перейти в состояние разлогина через пакет обновления состояния, 
        // но клиент пока не отослал команду - после проверки на state == eRDState.NOT_AUTHORIZED - почем показываем логин
        private bool IsAccountLoggedOut()
        {
            return rdAccount.State == eRDState.LOGGED_OUT;
        }

        #endregion

        #region Show server answer results

        private void ShowEnterResult(eRDAuthorizationExecutorFail _result, TimeSpan _nextryDT)
        {
            // если клиент устарел, покажем просьбу к обновлению
            if (rdExecutor.CurrentFail == eRDAuthorizationExecutorFail.ES_VERSION_NOT_SUPPORTED)
            {
                ErrorText = rdExecutor.CurrentFail.GetResource(rdExecutor.VersionRecommended);
                bool r = eMessageBoxes.ShowAppUpgradeRequiredMessage(rdExecutor.VersionRecommended.ToString());
                if (r == true)
                {
                    eProcessUtils.TryStart(Properties.Resources.Link_AppWebsiteDownloads);
                }
            }
            // иначе - обычная дужка
            else
            {
                ShowErrorByDummy(_result, _nextryDT);
            }
        }

        private void ShowAuthRestoreResult(eRDAuthorizationExecutorFail _result, TimeSpan _nextryDT)
        {
            ShowErrorByDummy(_result, _nextryDT);
        }

        private void ShowApproveCodeResult(eRDAuthorizationExecutorFail _result, TimeSpan _nextryDT)
        {
            ShowErrorByDummy(_result, _nextryDT);
        }

        private void ShowAuthCheckResult(eRDAuthorizationExecutorFail _result, TimeSpan _nextryDT)
        {
            ShowErrorByDummy(_result, _nextryDT);
        }

        private void ShowAuthSetResult(eRDAuthorizationExecutorFail _result, TimeSpan _nextryDT)
        {
            ShowErrorByDummy(_result, _nextryDT);
        }

        #region show errors according dummy

        private void ShowErrorByDummy(eRDAuthorizationExecutorFail _fail, TimeSpan _nextryDT)
        {
            // учитывая, что операция брутфорса затрачивает больше чем 1 секунду - переопределим ошибку
            if (_nextryDT != Constants.eConstants.CLIENT_NEXT_TRY_DT_EMPTY)
            {
                if (_fail == eRDAuthorizationExecutorFail.CHKP_CHECK)
                {
                    _fail = eRDAuthorizationExecutorFail.CHKP_BLOCK;
                }
                else if (_fail == eRDAuthorizationExecutorFail.APRC_CHECK)
                {
                    _fail = eRDAuthorizationExecutorFail.APRC_BLOCK;
                }
            }

            // покажем результат
            ErrorText = _fail.GetResource(eTimeUtils.FormatBruteForce(_nextryDT));
        }

        #endregion

        #endregion

        #region IDisposable

        protected override void CleanUpManagedResources()
        {
            SafeDisposeRdExecutor();
            // nulling if it is tied to an account
            if (rdAccount != null)
            {
                rdAccount.StateChanged -= RdAccount_StateChanged;
                rdAccount = null;
            }

            // вычистим коллекцию доменов
            if (UserDomains != null && UserDomains.Any())
            {
                UserDomains.ToList().ForEach(ud => ud.Dispose());
                UserDomains.Clear();
            }

            page?.Dispose();

            base.CleanUpManagedResources();
        }

        // выполняет безопасное удаление объекта rdExecutor
        private void SafeDisposeRdExecutor()
        {
            if (rdExecutor != null)
            {
                rdExecutor.StateChange -= RdAccount_AuthorizationStateChange;
                if (rdExecutor.CheckBusy())
                {
                    rdExecutor.Cancel();
                }
                rdExecutor.Dispose();
                rdExecutor = null;
            }
        }

        #endregion
    }
}
