/*
 * Holds UI-side management and view-model types for a mail desktop client. A generic manager keeps
 * a list of mail controls keyed by the mail item's PrideTiaId. It creates them through a factory
 * that a subclass supplies and raises OnControlsListChanged whenever the list actually grows or
 * shrinks. The lock-screen view model unlocks its account by password, or unlocks every locked
 * account when a fingerprint verification succeeds, driven by events from a biometric executor
 * that it owns and disposes. The remaining view models are small holders of email, domain, service
 * and result values for binding.
 */
namespace DesktopApp.ViewControls.ComposeControl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal abstract class eMailControlAbstractManager<T> where T : MailViewControlBase.eMailViewControlBase
    {
        private readonly IMailControlFactory<T> factory;
        public abstract IMailControlFactory<T> GetControlFactory();
        public event Action OnControlsListChanged;

        public List<T> Controls { get; } = new List<T>();

        internal eMailControlAbstractManager()
        {
            // The abstract GetControlFactory is called from the base constructor, so a derived
            // override runs before the derived constructor body and must not rely on state
            // assigned there.
            factory = GetControlFactory();
        }

        /// <summary>
        /// Returns null for a null item, for an item whose PrideTiaId already matches a managed
        /// control, or when the factory returns null; only a new non-null control is added and
        /// announced. An item with a null or empty PrideTiaId is never found as existing, so
        /// repeated such items each get a control.
        /// </summary>
        public T CreateControl(Structs.eMailItemInfo _mailItemInfo)
        {
            if (_mailItemInfo == null)
            {
                return null;
            }

            if (GetExistedControl(_mailItemInfo.PrideTiaId) != null)
            {
                return null;
            }

            T result = GetControlFactory().Create(_mailItemInfo);

            if (result != null)
            {
                Controls.Add(result);
                OnControlsListChanged?.Invoke();
            }

            return result;
        }

        public T GetExistedControl(string _entryId)
        {
            if (string.IsNullOrEmpty(_entryId))
            {
                return null;
            }

            // Linear search with ordinal string equality that returns the first control whose item
            // id matches, or null when none does.
            return Controls.FirstOrDefault(i => i.MailItemInfo.PrideTiaId == _entryId);
        }

        public bool RemoveControl(T _wrapper)
        {
            if (_wrapper == null)
            {
                return false;
            }

            // The event fires only when List.Remove found the control, so removing an unknown or
            // already removed control raises nothing and returns false.
            bool result = Controls.Remove(_wrapper);

            if (result)
            {
                OnControlsListChanged?.Invoke();
            }

            return result;
        }
    }
}
namespace DesktopApp.ViewModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using MVVM;
    using xClientInterfaces;
    using DesktopApp.Commands;
    using DesktopApp.Extensions;
    using Properties;
    using System.Windows.Input;

    internal class eAppLockedVM : eDisposableBaseVM
    {
        private xClientInterfaces.iRDAccount account;
        private string biometricFailText;
        private string password;
        private bool isProceedEnabled;
        private bool needAnimate;
        private string emailSummary;
        private bool hasWrongPasswordError;
        private bool isBioEnabled;
        private ICommand unlockCommand;
        /// <summary>
        /// Fingerprint executor created at field initialization, before the constructor subscribes
        /// to it; CleanUpManagedResources releases it and sets the field to null.
        /// </summary>
        private eBiometricExecutor bioExecutor = eBiometricExecutor.Get(winbio.Types.WINBIO_BIOMETRIC_TYPE.WINBIO_TYPE_FINGERPRINT);

        internal iRDAccount Account
        {
            get
            {
                return account;
            }

            set
            {
                if (account != value)
                {
                    account = value;

                    // Only a changed, non-null account refreshes the summary, e.g. login L and
                    // service S give "L (S)". Clearing Password also resets the wrong-password
                    // flag and disables Proceed through PasswordChanged. Assigning null keeps the
                    // old summary.
                    if (account != null)
                    {
                        this.EmailSummary = $"{account.ClientId.EmailLogin} ({account.ClientId.ServiceId})";
                        this.Password = null;
                    }
                }
            }
        }

        public eAppLockedVM(iRDAccount _account)
        {
            this.Account = _account;
            bioExecutor.OnStateChanged += Executor_OnStateChanged;
            bioExecutor.OnFingerPrintResult += Executor_OnVerifyResult;
            // Replays the executor's current state as if it had just changed from NONE, so a state
            // reached before the handlers were attached still sets IsBioEnabled and starts
            // verification.
            this.Executor_OnStateChanged(eBioState.NONE, bioExecutor.State);
        }

        private static iEmailAccounts EmailAccounts => DesktopApp.Model.eClientManager.Instance().Client.EmailAccounts;

        private static IEnumerable<iRDAccount> GetTotalLockedRdAccounts()
        {
            // Flattens the RD accounts of every email account and keeps the locked ones. The email
            // list is copied with ToList, but the query is lazy and runs when the caller
            // enumerates it.
            return EmailAccounts.Items.ToList().SelectMany(i => i.RDAccounts.Items).Where(i => i.ExtraLock.IsLocked);
        }

        /// <summary>
        /// Success unlocks all locked accounts. A no-match error clears the fail text and pulses
        /// the animation. Otherwise a specific reject detail is shown as localized text, and any
        /// other failure changes nothing.
        /// </summary>
        private void Executor_OnVerifyResult(winbio.eVerifyResult _result, winbio.Types.HRESULT _error)
        {
            if (_result.SuccessVerify)
            {
                OnVerifySuccess();
                return;
            }

            if (_error == winbio.Types.HRESULT.WINBIO_E_NO_MATCH)
            {
                this.BiometricFailText = null;
                this.NeedBioAnimation = true;
                return;
            }

            if (_result.Reject != winbio.Types.WINBIO_REJECT_DETAIL.WINBIO_NO_REJECT_DETAIL)
            {
                this.LocalizeWinBioRejectDetail(_result.Reject);
                return;
            }
        }

        private void LocalizeWinBioRejectDetail(winbio.Types.WINBIO_REJECT_DETAIL _reject)
        {
            // Reject details within the enum range from POOR_QUALITY to VOICE_TOO_LOUD get their
            // own resource string; any value outside that range falls back to the generic unknown
            // message.
            if (_reject >= winbio.Types.WINBIO_REJECT_DETAIL.WINBIO_REJECT_POOR_QUALITY && _reject <= winbio.Types.WINBIO_REJECT_DETAIL.WINBIO_REJECT_VOICE_TOO_LOUD)
            {
                this.BiometricFailText = _reject.GetResource();
                return;
            }

            this.BiometricFailText = Resources.Err_WINBIO_RejectDetailUnknown;
        }

        private static void OnVerifySuccess()
        {
            // Unlocks every locked RD account across all email accounts, not only Account.
            var locked = GetTotalLockedRdAccounts();

            foreach (var lockedRd in locked)
            {
                lockedRd.ExtraLock.UnlockByBIOProtection();
            }
        }

        private void Executor_OnStateChanged(eBioState _oldState, eBioState _newState)
        {
            // States not listed here, including NONE, leave IsBioEnabled as it is.
            switch (_newState)
            {
                case eBioState.UNAVAILABLE:
                    this.IsBioEnabled = false;
                    break;

                case eBioState.WAIT_ROUTINE:
                    {
                        // Entering WAIT_ROUTINE starts a verification, and biometrics count as
                        // enabled only when the call returns S_OK.
                        var HR = bioExecutor.VerifyFingerPrint();

                        this.IsBioEnabled = HR == winbio.Types.HRESULT.S_OK;
                    }
                    break;

                case eBioState.LOCKED_BY_BRUTE_FORCE:
                    {
                        // After brute-force lockout, biometrics are switched off and every locked
                        // RD account is logged out.
                        this.IsBioEnabled = false;

                        var locked = GetTotalLockedRdAccounts();

                        foreach (var lockedRd in locked)
                        {
                            lockedRd.Logout();
                        }
                    }
                    break;
            }
        }

        private void ClearState()
        {
            this.HasWrongPasswordError = false;
        }

        private void PasswordChanged()
        {
            // Any edit clears the wrong-password flag, so a failed-unlock error shows only until
            // the user types again; Proceed is enabled for any non-empty password.
            this.ClearState();
            this.IsProceedEnabled = !string.IsNullOrEmpty(this.Password);
        }

        public string BiometricFailText
        {
            get => biometricFailText;
            private set => this.SetProperty(ref biometricFailText, value);
        }

        public string Password
        {
            get { return password; }
            set
            {
                if (password != value)
                {
                    password = value;
                    // PasswordChanged runs before the Password notification, so dependent flags
                    // are already updated when listeners see the new value.
                    this.PasswordChanged();
                    this.OnPropertyChanged();
                }
            }
        }

        public bool IsProceedEnabled
        {
            get => isProceedEnabled;
            set
            {
                this.SetProperty(ref isProceedEnabled, value);
            }
        }

        public bool NeedBioAnimation
        {
            get => needAnimate;
            private set
            {
                // Each assignment stores the value and then false, so the property always reads
                // false afterwards; assigning true yields a change to true and back that a binding
                // can use as a one-shot animation trigger.
                this.SetProperty(ref needAnimate, value);

                this.SetProperty(ref needAnimate, false);
            }
        }

        public string EmailSummary
        {
            get => emailSummary;
            private set => this.SetProperty(ref emailSummary, value);
        }

        public bool HasWrongPasswordError
        {
            get => hasWrongPasswordError;

            set => this.SetProperty(ref hasWrongPasswordError, value);
        }

        public bool IsBioEnabled
        {
            get => isBioEnabled;
            set => this.SetProperty(ref isBioEnabled, value);
        }

        /// <summary>
        /// Created once on first access and cached. An invalid password sets HasWrongPasswordError,
        /// which the next password edit clears. Success resets the executor's fail count, and the
        /// null-conditional skips that once cleanup has run. Other results change no state here.
        /// </summary>
        public ICommand UnlockCommand => unlockCommand ??
            (unlockCommand = new RelayCommand(p =>
        {
            var result = Account.ExtraLock.UnlockByPassword(Password);

            switch (result)
            {
                case eUnlockByPasswordResult.FAIL_INVALID_PASSWORD:
                    {
                        this.HasWrongPasswordError = true;
                    }
                    break;

                case eUnlockByPasswordResult.SUCCESS:
                    {
                        bioExecutor?.ClearFailCount();
                    }
                    break;
            }
        }));

        protected override void CleanUpManagedResources()
        {
            if (bioExecutor != null)
            {
                bioExecutor.ClearFailCount();
                // Unsubscribing before Dispose keeps handlers off a disposed executor, and setting
                // the field to null makes a second cleanup skip this block.
                bioExecutor.OnStateChanged -= Executor_OnStateChanged;
                bioExecutor.OnFingerPrintResult -= Executor_OnVerifyResult;
                bioExecutor.Dispose();
                bioExecutor = null;
            }

            base.CleanUpManagedResources();
        }
    }
}
namespace DesktopApp.ViewModels
{
    using System;
    using MVVM;
    using DesktopApp.Services;
    using DesktopApp.Interfaces;

    public class eUserServiceDomainVM : eDisposableBaseVM
    {
        /// <summary>
        /// Read from the settings service on every access rather than cached; it is the inverse of
        /// SingleEmailAccount.
        /// </summary>
        public bool IsMultiAccountEnabled => !App.GetService<ISettingsService>().SingleEmailAccount;
        public string Email { get; }
        public string Domain { get; }
        public string Description { get; }

        public eUserServiceDomainVM(string email, string domain, string description)
        {
           this.Email = email;
           this.Domain = domain;
           this.Description = description;
        }
    }
}
namespace DesktopApp.ViewModels
{
    using System;
    using System.Windows;
    using Extensions;
    using Interfaces;

    internal class ResultVMTemplate : IProcess
    {
        private readonly string email;
        private readonly string serviceName;
        private readonly bool result;

        /// <summary>
        /// These members are explicit IProcess implementations, reachable only through an IProcess
        /// reference.
        /// </summary>
        string IProcess.Email => email;

        string IProcess.Service => serviceName;

        bool IProcess.Result => result;

        /// <summary>
        /// The defaults describe a successful result with no service name.
        /// </summary>
        public ResultVMTemplate(string accountEmail, string serviceName = null, bool result = true)
        {
            this.email = accountEmail;
            this.serviceName = serviceName;
            this.result = result;
        }
    }
}
namespace DesktopApp.ViewModels
{
    using System;
    using System.Windows.Input;
    using MVVM;

    internal class eStartPageVM : ePageBaseVM
    {
        public eStartPageVM() : base()
        {

        }
    }
}
namespace DesktopApp.ViewModels
{
    using MVVM;

    public class eEmailAccountBaseVM : eBaseVM
    {
        private string email;

        public string Email { get => email; set => SetProperty(ref email, value); }

        /// <summary>
        /// Leaves Email null until it is set; the setter goes through SetProperty for change
        /// notification.
        /// </summary>
        public eEmailAccountBaseVM() {  }

        public eEmailAccountBaseVM(string _email)
        {
            Email = _email;
        }
    }
}
