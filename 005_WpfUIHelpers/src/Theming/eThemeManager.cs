/*
 * Serves colour resources by key from one of several named ResourceDictionary themes, and can keep
 * the active theme and accent colour in step with the operating system. The single instance,
 * reached through Current, registers built-in light and dark dictionaries when it is built and
 * starts on the light one. ProvideValue loads the active dictionary on first use and again after
 * each theme change, because the Theme setter clears it. Sync, run directly or by the debounced
 * user-preference handler, sets Theme and AccentColor. Both setters raise PropertyChanged so bound
 * views ask for their values again.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

using System.Windows.Threading;
using WpfUIHelpers.Utils;


namespace WpfUIHelpers.Theming
{
    public class eThemeManager : INotifyPropertyChanged, IDisposable
    {

        /// <summary>
        /// Registration keys for the two built-in dictionaries; the OS sync only ever switches
        /// Theme between these two names.
        /// </summary>
        private const string THEME_OS_LIGHT = "OSThemeLight";
        private const string THEME_OS_DARK = "OSThemeDark";

        private eThemeManager()
        {
            // Preloading values in the Constructor instead of lazy loading during XML parsing,
            // so that when the first request of a resource is done, all the defaults are ready 
            RegisterTheme(CreateResourceFromCurrentAssembly("Light"), THEME_OS_LIGHT);
            // Registering the same names again through RegisterTheme would throw, because
            // Dictionary.Add rejects duplicate keys.
            RegisterTheme(CreateResourceFromCurrentAssembly("Dark"), THEME_OS_DARK);



            // Written to the field, not through the property, so no PropertyChanged is raised
            // while the singleton is still being built.
            theme = THEME_OS_LIGHT;
        }


        private static String AssemblyName() => Assembly.GetExecutingAssembly().GetName().Name;


        // called for first initialization
        private void Initialize()
        {
            isInitialized = true;
        }



        // called by : 
        //      a) view xmal
        //      b) Resources[]  by programm
        //      c) other programm class
        //  called when a value is requested (only after xml parsing is finished b/c the bindings are ready)
        public Object ProvideValue(String _key)
        {
            // Initialize only sets the flag, so this call does no other work.
            if (!isInitialized) Initialize();

            // A null dictionary means nothing is loaded yet or Theme has changed; the accent
            // colour is written into the dictionary again after each load.
            if (colorsResourceDictionary == null)
            {
                LoadResourceDictionary();
                TrySetupOsColors();
            }

            // Both a null key and a key missing from the active dictionary return null rather than
            // throwing.
            if (_key == null)
                return null;

            if (colorsResourceDictionary != null && colorsResourceDictionary.Contains(_key))
            {
                return colorsResourceDictionary[_key];
            }
            else
            {
                return null;
            }
        }




        public Color AccentColor
        {
            get => accentColor;
            internal set
            {
                if (accentColor != value)
                {
                    accentColor = value;
                    // Writes the new colour into the loaded dictionary, if one is loaded, under
                    // the SystemAccentBrushColor key.
                    TrySetupOsColors();



                    OnPropertyChanged("AccentColor");
                    // Raising Theme as well makes views bound through the Theme notification fetch
                    // their values again and pick up the new accent.
                    OnPropertyChanged("Theme");
                }
            }
        }


        public ResourceDictionary Resources { get => colorsResourceDictionary; }

        public String Theme
        {
            get => theme;
            internal set
            {  //private set don't work for the xaml-parser
                if (theme != value)
                {
                    theme = value;

                    // Theme is not checked against the registered names, so a name that was never
                    // registered makes the next ProvideValue throw KeyNotFoundException.
                    colorsResourceDictionary = null; // forces loading in next ProvideValue

                    OnPropertyChanged("Theme");
                }
            }
        }

        #region Sync Mode
        public eThemeSyncMode SyncMode
        {
            get => syncMode;
            set
            {
                if (syncMode != value)
                {

                    syncMode = value;

                    // Always unsubscribing before any subscribe keeps the handler attached at most
                    // once, however often the mode changes.
                    SystemEvents.UserPreferenceChanged -= HandleUserPreferenceChanged;

                    if (syncMode != eThemeSyncMode.DISABLED)
                    {
                        // Applies the current OS settings at once instead of waiting for the first
                        // preference-change event.
                        Sync();
                        //waiting for next sync event for OS and High Contrast accent changes on other applications -  but also for acc change on OS changes
                        SystemEvents.UserPreferenceChanged += HandleUserPreferenceChanged;
                    }

                    OnPropertyChanged("SyncMode");
                }
            }
        }


        private bool isSyncScheduled = false;
        private void HandleUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            if (e.Category == UserPreferenceCategory.General)
            {
                // the general category makes sure that the Accent color is not overriden if the Classic Color scheme is selected (the category is not changed in this case)
                // (A new color scheme selection always triggers a General category event but not always a choosen accent color change which always triggeres a General event)

                // so the event occurs multiple times but only one single sync is resecheduled + needed for performance reasons    (akin to debounncing)
                if (isSyncScheduled == false)
                {
                    isSyncScheduled = true;
                    Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, (Action)Sync);
                }
            }
        }

        private void TrySetupOsColors()
        {
            if (colorsResourceDictionary != null)
            {
                // colorsResourceDictionary refers to the registered dictionary itself, so the
                // accent colour stays in that theme's dictionary after the theme is switched away
                // and back.
                colorsResourceDictionary["SystemAccentBrushColor"] = accentColor;
            }
        }


        //Load colors from Light.xaml or Dark.xaml 
        private static ResourceDictionary CreateResourceFromCurrentAssembly(string name)
        {
            var path = $"pack://application:,,,/{AssemblyName()};component/Themes/Colors/{name}.xaml";
            return new ResourceDictionary() { Source = new Uri(path) }; // Uri mandatory for absolute URI path
        }

        private void LoadResourceDictionary()
        {
            // Throws KeyNotFoundException when theme is not a registered name.
            colorsResourceDictionary = registeredThemes[theme];
        }
        #endregion


        #region Custom themes
        private readonly Dictionary<string, ResourceDictionary> registeredThemes = new();
        public void RegisterTheme(ResourceDictionary _resourceDictionary, string _name)
        {
            // A null dictionary or name is ignored quietly, but a name that is already registered
            // throws ArgumentException.
            if (_resourceDictionary is null || _name is null)
                return;

            registeredThemes.Add(_name, _resourceDictionary);
        }
        #endregion

        // called by : 
        //  1. program in  App.cs
        //  2. by programm internally e,g, in Application.cs    (callback from events like OnStartup()
        // This methods uses any currently synchronization setting (i.e. OS light/dark theme, Accent or HighContrast mode)
        public void Sync()
        {
            // The flag is cleared before syncing, so a preference change that arrives during the
            // sync can queue one more Sync.
            isSyncScheduled = false;
            if (SyncMode.HasFlag(eThemeSyncMode.OS_THEME))
            {
                SyncOsTheme();
            }

            if (SyncMode.HasFlag(eThemeSyncMode.OS_ACCENT))
            {
                SyncOsAccent();
            }
        }


        private void SyncOsAccent()
        {
            if (OSVersionHelper.IsWindows10)
            {
                Color? color = eWindowThemeHelper.GetAccentColor();
                // When no colour is returned, the previous accent colour is kept.
                if (color is not null)
                    AccentColor = (Color)color;
            }
        }

        private void SyncOsTheme()
        {
            // Starts from light, so dark is chosen only when IsWindows10 is true and
            // AppsUseLightTheme returns false.
            string theme = THEME_OS_LIGHT;

            if (OSVersionHelper.IsWindows10 && eWindowThemeHelper.AppsUseLightTheme() == false)
            {
                theme = THEME_OS_DARK;
            }
            // Assigned through the property, so an actual change clears the loaded dictionary and
            // raises PropertyChanged.
            Theme = theme;
        }


        public event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged(string _name)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_name));

        #region Singleton Pattern
        /// <summary>
        /// Built once, when the class is first used, so the built-in themes are registered before
        /// any resource is requested.
        /// </summary>
        public static eThemeManager Current { get; } = new eThemeManager();
        #endregion



        #region IDisposable
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // SystemEvents is static and keeps a reference to this handler, so the
                    // instance stays subscribed until this line runs.
                    SystemEvents.UserPreferenceChanged -= HandleUserPreferenceChanged;

                    registeredThemes.Clear();
                    colorsResourceDictionary = null;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in the "Dispose (bool disposing)" method
            Dispose(true);
        }
        #endregion

        #region Fields

        private bool isInitialized;
        private ResourceDictionary? colorsResourceDictionary;
        private Color accentColor;
        private String? theme;
        private eThemeSyncMode syncMode;
        private bool disposedValue;
        #endregion
    }

}
