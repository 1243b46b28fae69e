namespace DesktopApp.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase, DesktopApp.Services.ISettingsService {
        public static bool CheckValid(out string fileName) {
            try {
                var test = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
                fileName = null;
                return true;
            }
            catch(System.Configuration.ConfigurationErrorsException ex) {
                fileName = ex.Filename;
                return false;
            }
        }

        public override void Save() {
            try {
                base.Save();
            } catch(global::System.Exception) {
            }
        }

        public Settings() {
            this.LoadSettings();
            this.UpgradeSettings();
        }

        private void LoadSettings() {
            string fileName;
            var valid = CheckValid(out fileName);
            if( false == valid ) {
                try {
                    System.IO.File.Delete(fileName);
                    this.Reset();
                } catch( global::System.Exception ) {
                    throw;
                }
            }
        }

        private void UpgradeSettings() {
            if( this.UpgradeRequired ) {
                try {
                    this.Upgrade();
                } catch( global::System.Exception ) {
                }
                this.UpgradeRequired = false;
                this.Save();
            }
        }
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SingleEmailAccount {
            get {
                return ((bool)(this["SingleEmailAccount"]));
            }
            set {
                this["SingleEmailAccount"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("(Default)")]
        public global::System.Globalization.CultureInfo Localization {
            get {
                return ((global::System.Globalization.CultureInfo)(this["Localization"]));
            }
            set {
                this["Localization"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseFingerprintVisible {
            get {
                return ((bool)(this["UseFingerprintVisible"]));
            }
            set {
                this["UseFingerprintVisible"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AppRecommendedVersion {
            get {
                return ((string)(this["AppRecommendedVersion"]));
            }
            set {
                this["AppRecommendedVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MANUAL_DOWNLOAD")]
        public string AutodownloadLimit {
            get {
                return ((string)(this["AutodownloadLimit"]));
            }
            set {
                this["AutodownloadLimit"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired {
            get {
                return ((bool)(this["UpgradeRequired"]));
            }
            set {
                this["UpgradeRequired"] = value;
            }
        }
    }
}
