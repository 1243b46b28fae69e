/*
 * Shared base for the server, port and encryption pages used for protocol settings. Each setter
 * acts only on a real change: it clears the error and enables proceed only when the server is
 * non-empty and the port has a value, for example server "mail.example.com" with port null stays
 * disabled until a port such as 993 is entered. Proceed then checks the server as a domain address
 * and the port with PortValidationRule in the current UI culture. These setters raise change
 * notifications directly instead of using SetProperty, so SetProcessBlocked does not stop them.
 */
using DesktopApp.Converters;
using DesktopApp.Extensions;
using DesktopApp.Properties;
using DesktopApp.UI.Localization;
using System;
using System.Windows.Controls;
using xClientInterfaces;

namespace DesktopApp.ViewModels.EmailAccount.Add
{
    internal abstract class eEmailAddProtocolSettingsPageVM : eEmailAddPageBaseVM
    {
        /// <summary>
        /// Protocol name inserted into the incorrect-server message.
        /// </summary>
        private readonly string protocol;
        private eConnectionEncryption protection;
        private int? port;
        private string server;

        public eEmailAddProtocolSettingsPageVM(Action<eEmailAddPageBaseVM> _proceedAction, string _protocol)
            : base(_proceedAction)
        {
            protocol = _protocol;
        }
        public eConnectionEncryption Protection
        {
            get => protection;
            set
            {
                if (protection != value)
                {
                    protection = value;
                    SetingsChanged();
                    OnPropertyChanged(nameof(Protection));
                }
            }
        }
        public int? Port
        {
            get => port;
            set
            {
                if (port != value)
                {
                    port = value;
                    SetingsChanged();
                    OnPropertyChanged(nameof(Port));
                }
            }
        }
        public string Server
        {
            get => server;
            set
            {
                if (server != value)
                {
                    server = value;
                    SetingsChanged();
                    OnPropertyChanged(nameof(Server));
                }
            }
        }

        /// <summary>
        /// Encryption does not affect the enable rule; changing it only re-runs the check and
        /// clears the error.
        /// </summary>
        private void SetingsChanged()
        {
            ClearError();

            if (!string.IsNullOrEmpty(Server)
                && port.HasValue)
            {
                EnableProceedButton();
            }
            else
            {
                DisableProceedButton();
            }
        }

        protected override bool Proceed()
        {
            // Server is not null here, because proceed is enabled only with a non-empty server.
            bool _isValidUrl = Server.IsValidDomainAddress();
            if (!_isValidUrl)
            {
                Error = string.Format(Resources.Err_ServerIncorrect, protocol);
                return false;
            }

            var _currCulture = App.GetService<ILocalizationService>().CurrentCulture;
            var _validationRule = new PortValidationRule();

            // The nullable port is passed as is, so the rule decides whether null or out-of-range
            // values are valid.
            ValidationResult _validationResult = _validationRule.Validate(Port, _currCulture);
            if (!_validationResult.IsValid)
            {
                // The rule's error content is used directly as the message, so it must be a
                // string.
                Error = (string)_validationResult.ErrorContent;
                return false;
            }

            return true;
        }
    }
}
