/*
 * Base view model for navigation pages. It holds the navigator, an optional email, and an optional
 * back action that drives GoBackCommand and CanGoBack. Each instance creates its logger lazily,
 * named from a shared static counter and the runtime type. Cleanup calls EndProcess on the
 * navigator before the base cleanup runs. ValidateByRule runs any parameterless ValidationRule
 * type against the culture of the current localization service.
 */
using System.Windows.Input;
using MVVM;
using NLog;
using DesktopApp.Navigation;
using DesktopApp.Commands;
using DesktopApp.Interfaces;
using DesktopApp.UI.Localization;
using System.Windows.Controls;
using System.Globalization;
using System;

namespace DesktopApp.ViewModels
{
    internal class BaseVM : ePageBaseVM, IProcess, INavigationPage
    {
        private static int counter = default;

        private ILogger logger;
        /// <summary>
        /// The logger is created on first use, which here is the constructor's trace call.
        /// counter++ yields the value before incrementing, so the first instance of a type like
        /// LoginVM is named BaseVM_0_LoginVM and the next instance gets suffix 1.
        /// </summary>
        protected ILogger Logger => logger ?? (logger = LogManager.GetLogger($"BaseVM_{counter ++}_{GetType().Name}"));
        protected INavigator navigator { get; }

        private readonly Action<object> goBackAction;

        public bool Result { get; protected set; }

        private string email;
        public string Email
        {
            get => email;
            protected set => SetProperty(ref email, value);
        }

        public virtual string Service { get; set; }

        public bool CanGoBack => CanGoBackExecute(this);

        public ICommand GoBackCommand { get; protected set; }

        public BaseVM(INavigator navigator, string email = default)        {
            Logger.Trace(".ctor");

            this.navigator = navigator;
            this.Email = email;
        }

        protected override void CleanUpManagedResources()
        {
            Logger.Trace(".dtor");

            navigator.EndProcess();
            base.CleanUpManagedResources();
        }

        public BaseVM(INavigator navigator, Action<object> goBack, string email = default) : this(navigator, email)
        {
            goBackAction = goBack;
            // Only this overload creates GoBackCommand. With the shorter constructor the command
            // stays null and CanGoBack is false, because goBackAction is null.
            GoBackCommand = new RelayCommand(p => GoBackExecute(p), p => CanGoBackExecute(p));
        }

        protected ValidationResult ValidateByRule<T>(object value)
            where T : ValidationRule, new()
        {
            CultureInfo culture = App.GetService<ILocalizationService>().CurrentCulture;
            ValidationRule rule = new T();
            return rule.Validate(value, culture);
        }

        protected virtual bool CanGoBackExecute(object parameter)
        {
            return goBackAction != null;
        }

        protected virtual void GoBackExecute(object parameter)
        {
            // A null parameter is replaced by this view model, so the back action never receives
            // null.
            if (CanGoBackExecute(parameter ?? this))
            {
                goBackAction(parameter ?? this);
            }
        }
    }
}
