/*
 * Keeps the app version the service recommends, as reported on RD authorization, in the user's
 * settings (AppRecommendedVersion), so the update notice survives a restart. An update is
 * available while the recommended version is higher than the running one.
 */
using DesktopApp.Services;
using System;

namespace DesktopApp
{
    internal class eAppVersionManager : IAppVersionManager
    {
        private readonly ISettingsService settings;

        public eAppVersionManager(ISettingsService _settings)
        {
            settings = _settings;

            // An empty or unreadable setting means no recommendation yet.
            VersionRecommended = Version.TryParse(settings.AppRecommendedVersion, out Version version) ? version : null;
        }

        public event Action<Version> OnVersionRecommendedChanged;

        public Version VersionRecommended { get; private set; }

        public bool HasVersionRecommended => VersionRecommended != null && VersionRecommended > App.CurrentEx.Version;

        /// <summary>
        /// Stores a recommendation that differs from the kept one and announces it; returns false
        /// for none or the same one.
        /// </summary>
        public bool TryUpdateVersionRecommended(Version _version)
        {
            if (_version == null || _version == VersionRecommended)
            {
                return false;
            }

            VersionRecommended = _version;
            settings.AppRecommendedVersion = _version.ToString();
            settings.Save();

            OnVersionRecommendedChanged?.Invoke(_version);
            return true;
        }
    }
}
