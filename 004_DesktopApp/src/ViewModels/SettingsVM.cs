/*
 * The settings page: the email accounts (one opens its editing page, a new one is added through
 * EmailAddVM), the drop-authorization timeout and the use of the fingerprint (the client's settings),
 * the automatic download of attachments (the app's settings), the language, the crash reports (the
 * client's crash-report settings), support and the update notice. Save hands each value to where it
 * is kept and goes back. NeedAutoDownloadAttachment tells the reading page whether an attachment of
 * a given size is downloaded without asking.
 */
using DesktopApp.Commands;
using DesktopApp.Converters;
using DesktopApp.Model;
using DesktopApp.Navigation;
using DesktopApp.Properties;
using DesktopApp.Services;
using DesktopApp.UI.Localization;
using DesktopApp.Utils;
using DesktopApp.ViewModels.EmailAccount.Add;
using DesktopApp.ViewModels.Settings;
using DesktopApp.Views;
using DesktopApp.Views.EmailAdd;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using xClientInterfaces;
using xClientInterfaces.Enums;

namespace DesktopApp.ViewModels
{
    internal class SettingsVM : BaseVM
    {
        private const ulong MB = 1024 * 1024;

        private readonly iClient client;
        private readonly ISettingsService settings;
        private readonly ILocalizationService localization;
        private readonly IAppVersionManager versionManager;
        private readonly eBiometricExecutor bioExecutor;

        private DropAuthTimeoutItemVM selectedDropAuthTimeout;
        private bool useFingerprint;
        private eAutodownloadLimitItemVM selectedAutodownloadLimit;
        private KeyValuePair<CultureInfo, string> selectedCulture;
        private bool generateCrashReport;
        private bool sendCrashAutomatically;
        private readonly bool crashOnlyWithWifi;

        public SettingsVM(INavigator _navigator, Action<object> _goBack) : base(_navigator, _goBack)
        {
            client = eClientManager.Instance().Client;
            settings = App.GetService<ISettingsService>();
            localization = App.GetService<ILocalizationService>();
            versionManager = App.GetService<IAppVersionManager>();
            bioExecutor = eBiometricExecutor.Get(winbio.Types.WINBIO_BIOMETRIC_TYPE.WINBIO_TYPE_FINGERPRINT);

            // accounts
            EmailAccounts = new ObservableCollection<eEmailAccountBaseVM>();
            LoadEmailAccounts();
            OpenEmailAccountCommand = new RelayCommand(p => OpenEmailAccount((eEmailAccountBaseVM)p));
            AddEmailAccountCommand = new RelayCommand(p => AddEmailAccount());

            // drop-authorization timeout and fingerprint: the client's settings
            var converter = new DropAuthorizationTimeoutConverter();
            DropAuthTimeouts = Enum.GetValues(typeof(eDropAuthorizationTimeout))
                                   .Cast<eDropAuthorizationTimeout>()
                                   .Select(v => new DropAuthTimeoutItemVM(v) { Text = (string)converter.Convert(v, typeof(string), "DisplayText", CultureInfo.CurrentCulture) })
                                   .Where(i => !string.IsNullOrEmpty(i.Text))
                                   .ToList();
            using (iSettings clientSettings = client.Settings)
            {
                selectedDropAuthTimeout = DropAuthTimeouts.FirstOrDefault(i => i.Value == clientSettings.DropAuthorizationTimeout);
                useFingerprint = clientSettings.UseExtraLock;
            }

            // automatic download of attachments: the app's settings
            string[] limitTexts = Resources.SettingsPage_AutoDownloadLimitationItemsContent.Split('|');
            eAutoDownloadAttachmentLimit savedLimit = GetAutodownloadLimit(settings);
            AutodownloadLimits = new List<eAutodownloadLimitItemVM>();
            foreach (eAutoDownloadAttachmentLimit limit in Enum.GetValues(typeof(eAutoDownloadAttachmentLimit)))
            {
                var item = new eAutodownloadLimitItemVM(limit);
                item.Content = AutodownloadLimits.Count < limitTexts.Length ? limitTexts[AutodownloadLimits.Count] : limit.ToString();
                item.SelectedAction = () => selectedAutodownloadLimit = item;
                item.IsChecked = limit == savedLimit;
                AutodownloadLimits.Add(item);
            }

            // language
            Cultures = localization.GetCultures().ToList();
            selectedCulture = Cultures.FirstOrDefault(c => Equals(c.Key, localization.CurrentCulture));

            // crash reports: the client's crash-report settings
            using (iCrashReportSettings crashSettings = client.CrashReportSettings)
            {
                generateCrashReport = crashSettings.Enabled;
                sendCrashAutomatically = crashSettings.SendAutomatically;
                crashOnlyWithWifi = crashSettings.OnlyWithWifi;
            }

            SaveCommand = new RelayCommand(p => SaveAction());
            SendSupportMailCommand = new RelayCommand(p => eProcessUtils.TryStart("mailto:" + Resources.SettingsPage_SupportMailAddress));
            OpenSupportSiteCommand = new RelayCommand(p => eProcessUtils.TryStart(Resources.SettingsPage_SupportTicketURI));
            OpenUpdateWebsiteCommand = new RelayCommand(p => eProcessUtils.TryStart(Resources.Link_AppWebsiteDownloads));
        }

        #region properties

        public ObservableCollection<eEmailAccountBaseVM> EmailAccounts { get; }

        public ICommand OpenEmailAccountCommand { get; }

        public ICommand AddEmailAccountCommand { get; }

        public List<DropAuthTimeoutItemVM> DropAuthTimeouts { get; }

        public DropAuthTimeoutItemVM SelectedDropAuthTimeout
        {
            get => selectedDropAuthTimeout;
            set => SetProperty(ref selectedDropAuthTimeout, value);
        }

        public bool UseFingerprintVisible => settings.UseFingerprintVisible;

        public bool UseFingerprint
        {
            get => useFingerprint;
            set => SetProperty(ref useFingerprint, value);
        }

        public bool IsBioAvailable => bioExecutor.State != eBioState.UNAVAILABLE;

        /// <summary>
        /// Why the fingerprint can't be used, or null while it can.
        /// </summary>
        public string BioStateText
        {
            get
            {
                if (IsBioAvailable)
                    return null;

                switch (bioExecutor.UnavailableReason)
                {
                    case eBioUnavailableReason.REMOTE_SESSION:
                        return Resources.SettingsPage_BioRemoteSession;
                    case eBioUnavailableReason.WBF_DISABLED:
                        return Resources.SettingsPage_BioDisabled;
                    case eBioUnavailableReason.NO_ENROLLMENTS:
                        return Resources.SettingsPage_BioNoEnrollments;
                    case eBioUnavailableReason.NO_SENSORS:
                        return Resources.SettingsPage_BioNoSensors;
                    default:
                        return Resources.SettingsPage_BioFailConnect;
                }
            }
        }

        public List<eAutodownloadLimitItemVM> AutodownloadLimits { get; }

        public List<KeyValuePair<CultureInfo, string>> Cultures { get; }

        public KeyValuePair<CultureInfo, string> SelectedCulture
        {
            get => selectedCulture;
            set => SetProperty(ref selectedCulture, value);
        }

        public bool GenerateCrashReport
        {
            get => generateCrashReport;
            set => SetProperty(ref generateCrashReport, value);
        }

        public bool SendCrashAutomatically
        {
            get => sendCrashAutomatically;
            set => SetProperty(ref sendCrashAutomatically, value);
        }

        public string SupportMailAddress => Resources.SettingsPage_SupportMailAddress;

        public bool IsUpdateAvailable => versionManager.HasVersionRecommended;

        public string VersionInfo => App.CurrentEx.Version.ToString();

        public string VersionRecommended => versionManager.VersionRecommended?.ToString();

        public ICommand SaveCommand { get; }

        public ICommand SendSupportMailCommand { get; }

        public ICommand OpenSupportSiteCommand { get; }

        public ICommand OpenUpdateWebsiteCommand { get; }

        #endregion

        protected override void CleanUpManagedResources()
        {
            bioExecutor.Dispose();
            base.CleanUpManagedResources();
        }

        /// <summary>
        /// True when an attachment of this size is downloaded without asking, by the limit kept in
        /// the app's settings.
        /// </summary>
        public static bool NeedAutoDownloadAttachment(ulong _size)
        {
            switch (GetAutodownloadLimit(App.GetService<ISettingsService>()))
            {
                case eAutoDownloadAttachmentLimit.ALWAYS_DOWNLOAD:
                    return true;
                case eAutoDownloadAttachmentLimit._100MB:
                    return _size <= 100 * MB;
                case eAutoDownloadAttachmentLimit._20MB:
                    return _size <= 20 * MB;
                case eAutoDownloadAttachmentLimit._5MB:
                    return _size <= 5 * MB;
                default:
                    return false;
            }
        }

        private static eAutoDownloadAttachmentLimit GetAutodownloadLimit(ISettingsService _settings)
        {
            eAutoDownloadAttachmentLimit limit;
            if (!Enum.TryParse(_settings.AutodownloadLimit, out limit))
                limit = eAutoDownloadAttachmentLimit.MANUAL_DOWNLOAD;
            return limit;
        }

        private void LoadEmailAccounts()
        {
            EmailAccounts.Clear();
            foreach (iEmailAccount account in client.EmailAccounts.Items)
            {
                EmailAccounts.Add(new eEmailAccountBaseVM(account.Email));
            }
        }

        /// <summary>
        /// Brings this page back from a page opened here; the page left is cleared.
        /// </summary>
        private void ShowSettingsPage()
        {
            LoadEmailAccounts();
            navigator.ShowPage(new SettingsPage(), this, true);
        }

        private void OpenEmailAccount(eEmailAccountBaseVM _account)
        {
            var vm = new EAEditingVM(navigator, _account.Email, ShowSettingsPage);
            navigator.ShowPage(new EmailAccountSettingsPage(), vm, false);
        }

        private void AddEmailAccount()
        {
            var vm = new EmailAddVM(navigator, p => ShowSettingsPage());
            navigator.ShowPage(new EmailAddPage(), vm, false);
        }

        private void SaveAction()
        {
            eDropAuthorizationTimeout timeout = SelectedDropAuthTimeout?.Value ?? eDropAuthorizationTimeout.OFF;
            using (iSettings clientSettings = eClientManager.Instance().ClientManager.CreateSettings(UseFingerprint, timeout))
            {
                client.SetupSettings(clientSettings);
            }

            client.SetupCrashReportSettings(new sCrashReportSettings
            {
                Enabled = GenerateCrashReport,
                OnlyWithWifi = crashOnlyWithWifi,
                SendAutomatically = SendCrashAutomatically,
            });

            if (selectedAutodownloadLimit != null)
            {
                settings.AutodownloadLimit = selectedAutodownloadLimit.Value.ToString();
                settings.Save();
            }

            // The localization service keeps the language in the app's settings and applies it.
            if (SelectedCulture.Key != null)
            {
                localization.CurrentCulture = SelectedCulture.Key;
            }

            GoBackExecute(this);
        }
    }
}
