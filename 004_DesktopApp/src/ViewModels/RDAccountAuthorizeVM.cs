/*
 * Drives the authorization screen for one mail account: user input goes to an authorization
 * executor taken from the account, and the executor's state changes come back as bindable flags
 * and messages. Construction subscribes to account events. It then either starts the executor at
 * once or logs the account out first and starts the executor when the account reports AUTHORIZED.
 * Each executor state change picks the visible input, starts or ends a navigator process, and sets
 * ErrorText, whose setter drives HasError and so the Proceed command. Dispose detaches every
 * handler, cancels a busy executor and ends the navigator process.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using WpfUIHelpers.Extensions;
using xClientWithEmailTyp;
using DesktopApp.Commands;
using DesktopApp.Constants;
using DesktopApp.Extensions;
using DesktopApp.Utils;
using DesktopApp.Navigation;

using eProcesses = DesktopApp.Navigation.eProcesses;
using resx = DesktopApp.Properties.Resources;

namespace DesktopApp.ViewModels {
    internal class RDAccountAuthorizeVM : BaseVM, IPasswordDataContext, IDataErrorInfo, IDisposable {

        #region fields
        private readonly iRDAccount rdAccount;
        /// <summary>
        /// Null until InitExecutor succeeds; while it is null, Validate passes everything and
        /// ProceedAction does nothing.
        /// </summary>
        private iRDAuthorizationExecutor rdExecutor;

        /// <summary>
        /// Set when the constructor logs out an account that is not AUTHORIZED. Cleared by the
        /// first account state change that reports AUTHORIZED, which then creates the executor.
        /// </summary>
        private bool waitingForLogout;
        /// <summary>
        /// Makes Dispose run once, whether it is reached through the explicit call or the
        /// finalizer.
        /// </summary>
        private bool isDisposed;
        #endregion fields

        #region public interface
        public ICommand ProceedCommand { get; }
        public ICommand RestoreCommand { get; }

        public string Service => rdAccount.Service;
        #endregion public interface

        #region ui interface
        public static readonly DependencyProperty IsWaitingApproveCodeProperty =
            DependencyProperty.Register(
                "IsWaitingApproveCode", typeof(bool), typeof(RDAccountAuthorizeVM),
                    new UIPropertyMetadata(false));
        public bool IsWaitingApproveCode {
            get => (bool)GetValue(IsWaitingApproveCodeProperty);
            set => SetValue(IsWaitingApproveCodeProperty, value);
        }

        public static readonly DependencyProperty IsWaitingPasswordProperty =
            DependencyProperty.Register(
                "IsWaitingPassword", typeof(bool), typeof(RDAccountAuthorizeVM),
                    new UIPropertyMetadata(false));
        /// <summary>
        /// True for both the current-password and the new-password states, so the password input
        /// shows in either. RestoreCommand also needs IsWaitingNewPassword to be false.
        /// </summary>
        public bool IsWaitingPassword {
            get => (bool)GetValue(IsWaitingPasswordProperty);
            set => SetValue(IsWaitingPasswordProperty, value);
        }

        public static readonly DependencyProperty IsWaitingNewPasswordProperty =
            DependencyProperty.Register(
                "IsWaitingNewPassword", typeof(bool), typeof(RDAccountAuthorizeVM),
                    new UIPropertyMetadata(false));
        public bool IsWaitingNewPassword {
            get => (bool)GetValue(IsWaitingNewPasswordProperty);
            set => SetValue(IsWaitingNewPasswordProperty, value);
        }

        public static readonly DependencyProperty VerificationHintProperty =
            DependencyProperty.Register(
                "VerificationHint", typeof(string), typeof(RDAccountAuthorizeVM));
        public string VerificationHint {
            get => (string)GetValue(VerificationHintProperty);
            set => SetValue(VerificationHintProperty, value);
        }

        public static readonly DependencyProperty ApproveCodeProperty =
            DependencyProperty.Register(
                "ApproveCode", typeof(string), typeof(RDAccountAuthorizeVM));
        public string ApproveCode {
            get => (string)GetValue(ApproveCodeProperty);
            set => SetValue(ApproveCodeProperty, value);
        }

        public static readonly DependencyProperty PasswordTitleProperty =
            DependencyProperty.Register(
                "PasswordTitle", typeof(string), typeof(RDAccountAuthorizeVM));
        public string PasswordTitle {
            get => (string)GetValue(PasswordTitleProperty);
            set => SetValue(PasswordTitleProperty, value);
        }

        private string rdPassword;
        /// <summary>
        /// A plain CLR property rather than a DependencyProperty, so it raises change notification
        /// itself, and only when the value differs. IPasswordDataContext.GetPassword therefore has
        /// no property to return for it.
        /// </summary>
        public string RdPassword {
            get => rdPassword;
            set {
                if (rdPassword != value) {
                    rdPassword = value;
                    OnPropertyChanged(nameof(RdPassword));
                }
            }
        }

        public static readonly DependencyProperty ConfirmRdPasswordProperty =
            DependencyProperty.Register(
                "ConfirmRdPassword", typeof(string), typeof(RDAccountAuthorizeVM));
        public string ConfirmRdPassword {
            get => (string)GetValue(ConfirmRdPasswordProperty);
            set => SetValue(ConfirmRdPasswordProperty, value);
        }

        public static readonly DependencyProperty IsRestoringProperty =
            DependencyProperty.Register(
                "IsRestoring", typeof(bool), typeof(RDAccountAuthorizeVM),
                    new UIPropertyMetadata(false));
        public bool IsRestoring {
            get => (bool)GetValue(IsRestoringProperty);
            set => SetValue(IsRestoringProperty, value);
        }

        public static readonly DependencyProperty IsWaitingProperty =
            DependencyProperty.Register(
                "IsWaiting", typeof(bool), typeof(RDAccountAuthorizeVM),
                    new UIPropertyMetadata(false));
        /// <summary>
        /// Set false whenever a navigator process starts, and true when a process ends or a start
        /// fails, so it tracks whether control is back with the user.
        /// </summary>
        public bool IsWaiting {
            get => (bool)GetValue(IsWaitingProperty);
            set => SetValue(IsWaitingProperty, value);
        }

        public static readonly DependencyProperty HasErrorProperty =
            DependencyProperty.Register(
                "HasError", typeof(bool), typeof(RDAccountAuthorizeVM)
            );
        public bool HasError {
            get => (bool)GetValue(HasErrorProperty);
            set => SetValue(HasErrorProperty, value);
        }

        /// <summary>
        /// This default text applies until ErrorText is first assigned. HasError stays false until
        /// then, because only the ErrorText setter updates it.
        /// </summary>
        public static readonly DependencyProperty ErrorTextProperty =
            DependencyProperty.Register(
                "ErrorText", typeof(string), typeof(RDAccountAuthorizeVM),
                    new UIPropertyMetadata("Your password was obsolete. Please set a new one."));
        public string ErrorText {
            get => (string)GetValue(ErrorTextProperty);
            // Every assignment recomputes HasError, so null or empty text re-enables
            // ProceedCommand and any message disables it.
            set {
                SetValue(ErrorTextProperty, value);
                HasError = !string.IsNullOrEmpty(ErrorText);
            }
        }

        /// <summary>
        /// Error for the whole object: runs every check of the current state and returns the first
        /// failure.
        /// </summary>
        string IDataErrorInfo.Error => Validate(null);
        /// <summary>
        /// Called by WPF bindings for each field. Besides returning this field's error, it rewrites
        /// ErrorText, falling back to the whole-form check when this field is valid. A valid field
        /// therefore never clears an error that another field still has.
        /// </summary>
        string IDataErrorInfo.this[string columnName] {
            get {
                string validationResult = Validate(columnName);
                if (validationResult is null) {
                    ErrorText = Validate(null);
                }
                else {
                    ErrorText = validationResult;
                }

                return validationResult;
            }
        }

        /// <summary>
        /// Returns the resource message for the first failing rule of the executor's current state,
        /// or null when all rules pass. A null columnName checks every field of that state, a field
        /// name checks only that field's rules, and states without input always pass.
        /// </summary>
        private string Validate(string columnName) {
            if (rdExecutor is null) {
                return null;
            }
            switch (rdExecutor.State) {
                case eRDAuthorizationState.WAITING_APPROVE_CODE:
                    if (columnName is null || columnName == "ApproveCode") {
                        // Only the numeric substring counts, the same value that ProceedAction
                        // sends. For example, if that substring is 12345, its length 5 is under 6
                        // and the check message is returned.
                        string code = eStringUtilscs.GetNumericSubstring(ApproveCode);
                        if (string.IsNullOrEmpty(code)) {
                            return resx.Err_CodeEmpty;
                        }
                        if (code.Length < eConstants.APPROVE_CODE_LENGTH_MIN) {
                            return resx.Process_APRC_CHECK;
                        }
                    }
                    break;
                case eRDAuthorizationState.WAITING_PASSWORD:
                    if (columnName is null ||  columnName == "RdPassword") {
                        if (string.IsNullOrEmpty(RdPassword)) {
                            return resx.Err_PasswordEmpty;
                        }
                    }
                    break;
                case eRDAuthorizationState.WAITING_NEW_PASSWORD:
                    if (columnName is null ||  columnName == "RdPassword") {
                        if (string.IsNullOrEmpty(RdPassword)) {
                            return resx.Err_NewPasswordEmpty;
                        }
                        // Complexity is checked only after the empty check, so an empty value gets
                        // the empty message rather than the complexity one.
                        if (!RdPassword.CheckNewPasswordComplexity()) {
                            return resx.Msg_PasswordComplexity;
                        }
                    }
                    if (columnName is null ||  columnName == "ConfirmRdPassword") {
                        // object.Equals handles nulls, so two null fields match here; in that case
                        // the empty-password rule above reports the error instead.
                        if (!object.Equals(RdPassword, ConfirmRdPassword)) {
                            return resx.Err_PasswordsEqual;
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Only the confirmation field is a DependencyProperty, so it is the one key that yields a
        /// property; any other key gets null.
        /// </summary>
        DependencyProperty IPasswordDataContext.GetPassword(string key) {
            return key == "ConfirmRdPassword" ? ConfirmRdPasswordProperty : null;
        }
        /// <summary>
        /// Routes values from the password inputs by key; unknown keys are ignored.
        /// </summary>
        void IPasswordDataContext.ChangePassword(string key, string password) {
            switch (key) {
                case "RdPassword":
                    RdPassword = password;
                    break;
                case "ConfirmRdPassword":
                    ConfirmRdPassword = password;
                    break;
                default:
                    break;
            }
        }
        #endregion ui interface

        /// <summary>
        /// Handlers are attached before a possible Logout, so a state change raised by that call
        /// reaches RdAccount_StateChange.
        /// </summary>
        public RDAccountAuthorizeVM(
            INavigator navigator,
            iRDAccount rd,
            Action goBack
        ) : base(navigator, goBack, rd.Email)
        {
            rdAccount = rd;
            rdAccount.StateChange += RdAccount_StateChange;
            rdAccount.PasswordObsolete += RdAccount_PasswordObsolete;

            // Proceed is enabled only while HasError is false, and HasError is set by ErrorText
            // and by the end of RdAccount_AuthorizationStateChange. Restore is enabled only while
            // the current password, not a new one, is awaited and no restore is running.
            ProceedCommand = new RelayCommand(
                p => ProceedAction(),
                p => !HasError);
            RestoreCommand = new RelayCommand(p => RestoreAction(),
                p => !IsRestoring && IsWaitingPassword && !IsWaitingNewPassword);

            IsWaitingApproveCode = false;
            IsWaitingPassword = false;
            IsWaitingNewPassword = false;

            // An account that is not AUTHORIZED is logged out and gets its executor later, in
            // RdAccount_StateChange; an AUTHORIZED account gets its executor immediately.
            if (rdAccount.State != eRDState.AUTHORIZED) {
                waitingForLogout = true;
                rdAccount.Logout();
            }
            else {
                rdExecutor = InitExecutor();
            }


            IsRestoring = false;
        }

        /// <summary>
        /// Subscribes before Start so that state changes raised during the start are handled. On OK
        /// it starts the authorization process and returns the executor. Otherwise it shows the
        /// start result's message and returns null, leaving the view model without an executor.
        /// </summary>
        private iRDAuthorizationExecutor InitExecutor() {
            iRDAuthorizationExecutor executor = rdAccount.GetAuthorizingExecutor();
            executor.StateChange += RdAccount_AuthorizationStateChange;
            var result = executor.Start();
            if (result == eRDAccountAuthorizeStartResult.OK) {
                IsWaiting = false;
                navigator.StartProcess(eProcesses.RD_AUTHORIZATION);
                return executor;
            }
            else {
                executor.StateChange -= RdAccount_AuthorizationStateChange;
                IsWaiting = true;
                ErrorText = result.GetResource();
                return null;
            }
        }

        #region Destructors
        /// <summary>
        /// The explicit call and the finalizer both take this same path, whatever the value of
        /// disposing. Cancel is called only when the executor reports itself busy.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (isDisposed) {
                return;
            }
            isDisposed = true;

            rdAccount.StateChange -= RdAccount_StateChange;
            rdAccount.PasswordObsolete -= RdAccount_PasswordObsolete;

            if (rdExecutor is not null) {
                rdExecutor.StateChange -= RdAccount_AuthorizationStateChange;
                if (rdExecutor.CheckBusy()) {
                    rdExecutor.Cancel();
                }
            }
            navigator.EndProcess();
        }
        public void Dispose() {
            Dispose(disposing: true);
        }

        ~RDAccountAuthorizeVM() {
             Dispose(disposing: false);
        }
        #endregion Destructors

        
        #region event handlers
        /// <summary>
        /// Reacts to account-level changes. First it completes the deferred start set up by the
        /// constructor; otherwise, if the executor is in a failed state, it shows the failure the
        /// same way RdAccount_AuthorizationStateChange does.
        /// </summary>
        private void RdAccount_StateChange(object sender, RDStateChangeEventArgs e) {
            if (waitingForLogout && rdAccount.State == eRDState.AUTHORIZED) {
                waitingForLogout = false;
                rdExecutor = InitExecutor();
                return;
            }

            if (rdExecutor is not null && rdExecutor.State is eRDAuthorizationState.FAILURE 
                or eRDAuthorizationState.COMPLETED_FAIL or eRDAuthorizationState.WRONG_CODE) 
            {
                eRDAuthorizationExecutorFail  fail = rdExecutor.CurrentFail;
                TimeSpan nextTry = rdExecutor.NextTryAfter;
                // While NextTryAfter differs from CLIENT_NEXT_TRY_DT_EMPTY, the brute-force
                // failures are replaced by their BF variants, whose messages are formatted with
                // that delay.
                if (nextTry != eConstants.CLIENT_NEXT_TRY_DT_EMPTY) {
                    switch (fail) {
                        case eRDAuthorizationExecutorFail.E_BRUTE_FORCE_VERIFY:
                            fail = eRDAuthorizationExecutorFail.E_BF_VERIFY;
                            break;
                        case eRDAuthorizationExecutorFail.E_BRUTE_FORCE_NEW_PASSWORD:
                            fail = eRDAuthorizationExecutorFail.E_BF_NEW_PASS;
                            break;
                    }
                }

                IsWaiting = true;
                navigator.EndProcess();

                // E_SUCCESS and E_NOT_INITIALIZED have no failure message of their own, so the
                // state's resource is shown instead.
                if (fail != eRDAuthorizationExecutorFail.E_SUCCESS 
                    && fail != eRDAuthorizationExecutorFail.E_NOT_INITIALIZED) 
                {
                    ErrorText = fail.GetResource(nextTry.FormatBruteForce());
                }
                else {
                    ErrorText = rdExecutor.State.GetResource();
                }
            }
        }

        /// <summary>
        /// Handles every executor step. It maps failures the same way RdAccount_StateChange does,
        /// ends the navigator process for states that need the user or are finished, and starts a
        /// process for every other state. It then sets the input flags, the title and the hint for
        /// the new state.
        /// </summary>
        private void RdAccount_AuthorizationStateChange(object sender, RDAuthorizationStateEventArgs e) {
            if (rdExecutor is null) {
                return;
            }
            
            eRDAuthorizationExecutorFail fail = rdExecutor.CurrentFail;
            TimeSpan nextTry = rdExecutor.NextTryAfter;
            if (nextTry != eConstants.CLIENT_NEXT_TRY_DT_EMPTY) {
                switch (fail) {
                    case eRDAuthorizationExecutorFail.E_BRUTE_FORCE_VERIFY:
                        fail = eRDAuthorizationExecutorFail.E_BF_VERIFY;
                        break;
                    case eRDAuthorizationExecutorFail.E_BRUTE_FORCE_NEW_PASSWORD:
                        fail = eRDAuthorizationExecutorFail.E_BF_NEW_PASS;
                        break;
                }
            }

            switch (e.CurrState) {
                case eRDAuthorizationState.FAILURE:
                case eRDAuthorizationState.COMPLETED_FAIL:
                case eRDAuthorizationState.WRONG_CODE:
                    IsWaiting = true;
                    navigator.EndProcess();

                    if (fail != eRDAuthorizationExecutorFail.E_SUCCESS
                        && fail != eRDAuthorizationExecutorFail.E_NOT_INITIALIZED) 
                    {
                        ErrorText = fail.GetResource(nextTry.FormatBruteForce());
                    }
                    else {
                        ErrorText = e.CurrState.GetResource();
                    }
                    break;

                case eRDAuthorizationState.WAITING_APPROVE_CODE:
                case eRDAuthorizationState.WAITING_PASSWORD:
                case eRDAuthorizationState.WAITING_NEW_PASSWORD:
                case eRDAuthorizationState.SETUP_NEW_PASSWORD:
                case eRDAuthorizationState.COMPLETED_OK:
                    // Both password fields are cleared on each step change, so a value typed for
                    // one step is not carried into the next.
                    RdPassword = null;
                    ConfirmRdPassword = null;

                    IsWaiting = true;
                    navigator.EndProcess();

                    if (fail != eRDAuthorizationExecutorFail.E_SUCCESS
                        && fail != eRDAuthorizationExecutorFail.E_NOT_INITIALIZED) 
                    {
                        ErrorText = fail.GetResource(nextTry.FormatBruteForce());
                    }
                    else {
                        // Success with no recorded failure closes the screen through
                        // GoBackExecute, and no error text is set on that path.
                        if (e.CurrState == eRDAuthorizationState.COMPLETED_OK) {
                            GoBackExecute();
                        }
                        else {
                            ErrorText = e.CurrState.GetResource();
                        }
                    }

                    break;
                default:
                    // Every other state counts as work in progress and is handed to the navigator
                    // as the process to show.
                    navigator.StartProcess(e.CurrState);
                    IsWaiting = false;
                    break;
            }

            IsWaitingApproveCode = e.CurrState == eRDAuthorizationState.WAITING_APPROVE_CODE;
            IsWaitingNewPassword = e.CurrState == eRDAuthorizationState.WAITING_NEW_PASSWORD;
            // For example, WAITING_NEW_PASSWORD makes both IsWaitingNewPassword and
            // IsWaitingPassword true and picks the new-password title. WAITING_PASSWORD sets only
            // IsWaitingPassword and picks the plain title.
            IsWaitingPassword = IsWaitingNewPassword || e.CurrState == eRDAuthorizationState.WAITING_PASSWORD;
            PasswordTitle = IsWaitingNewPassword ? resx.Localization_NewPasswordTitle 
                : IsWaitingPassword ? resx.Localization_PasswordTitle 
                : null;

            if (IsWaitingApproveCode) {
                VerificationHint = string.Format(resx.RDAuthorizationPage_CodeHint, rdExecutor?.PhoneNumberHint);
            }

            // An existing error is kept. Otherwise an input step sets HasError, so Proceed stays
            // disabled until binding validation runs and clears ErrorText.
            if (!HasError) {
                HasError = IsWaitingApproveCode || IsWaitingNewPassword || IsWaitingPassword;
            }
        }

        /// <summary>
        /// Shows the obsolete-password message and the new-password input without changing the
        /// executor state. IsWaitingPassword is left as it is.
        /// </summary>
        private void RdAccount_PasswordObsolete(object sender, EventArgs e) {
            ErrorText = eProcesses.RD_OBSOLETE.GetResource();
            IsWaitingNewPassword = true;
            IsWaiting = true;
            navigator.EndProcess();
        }
        #endregion event handlers

        /// <summary>
        /// Sends the input that matches the executor's current state. The result starts as OK, so
        /// states without input do nothing and show no error. Only an OK start launches the
        /// matching checking process; any other result becomes ErrorText.
        /// </summary>
        private void ProceedAction() {
            if (rdExecutor is null) {
                return;
            }
            eRDExecutorStartResult result = eRDExecutorStartResult.OK;
            switch (rdExecutor.State) {
                case eRDAuthorizationState.WAITING_APPROVE_CODE:
                    result = rdExecutor.SetupApproveCode(ApproveCode.GetNumericSubstring());
                    if (result == eRDExecutorStartResult.OK) {
                        IsWaiting = false;
                        navigator.StartProcess(eProcesses.RD_CHECKING_CODE);
                    }
                    break;
                case eRDAuthorizationState.WAITING_PASSWORD:
                    result = rdExecutor.CheckPassword(RdPassword);
                    if (result == eRDExecutorStartResult.OK) {
                        IsWaiting = false;
                        navigator.StartProcess(eProcesses.RD_CHECKING_PASSWORD);
                    }
                    break;
                case eRDAuthorizationState.WAITING_NEW_PASSWORD:
                    result = rdExecutor.SetupPassword(RdPassword);
                    if (result == eRDExecutorStartResult.OK) {
                        IsWaiting = false;
                        navigator.StartProcess(eProcesses.RD_SETTING_PASSWORD);
                    }
                    break;
                default:
                    break;
            }
            if (result != eRDExecutorStartResult.OK) {
                ErrorText = result.GetResource();
            }
        }

        /// <summary>
        /// Throws ArgumentException when there is no executor. A successful start clears the
        /// password and sets IsRestoring, which disables RestoreCommand; a failed start only shows
        /// the result's message.
        /// </summary>
        private void RestoreAction() {
            if (rdExecutor is null) {
                throw new ArgumentException("rdExecutor can not be null");
            }
            var result = rdExecutor.RestoreStart();
            if (result == eRDExecutorStartResult.OK) {
                RdPassword = null;
                IsRestoring = true;
                IsWaiting = false;
                navigator.StartProcess(eProcesses.RD_RESTORING_PASSWORD);
            }
            else {
                ErrorText = result.GetResource();
            }
        }
    }
}
