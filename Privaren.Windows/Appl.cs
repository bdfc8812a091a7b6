/*
 * Holds the application's UI settings: the current language, chrome and theme, and the lists they
 * are picked from, with a shared instance exposed through Instance. Construction pins the thread's
 * formatting culture to invariant, saves the starting UI culture, loads resources, languages and
 * chromes from XAML assets, builds the theme list in code, and picks a default of each. Changing
 * the language pushes its culture to the thread and the localization dictionary. Changing the
 * theme swaps skin dictionaries in the WPF application's merged resources. Each change raises
 * PropertyChanged for bindings, and language and theme changes also raise their own events.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Privaren.ViewModels;
using WPFLocalizeExtension.Engine;

namespace Privaren.Windows
{
    public sealed class Appl : ViewModelBase
    {
        /// <summary>
        /// Set on the first read of Instance. The constructor is public too, so other instances can
        /// still be built directly.
        /// </summary>
        private static Appl s_instance;

        private Language _currentLanguage;
        private LanguageCollection _laguages;

        private Chrome _currentChrome;
        private ChromeCollection _chromes;

        private Theme _currentTheme;
        private ThemeCollection _themes;

        /// <summary>
        /// The thread's UI culture as it was before any language was applied. RestoreBackupCulture
        /// writes it back.
        /// </summary>
        private CultureInfo _backupCulture;

        public event EventHandler LanguageChanged;
        /// <summary>
        /// The delegate is copied to a local before the null check, so a handler removed between
        /// the check and the call can't cause a null invocation.
        /// </summary>
        private void OnLanguageChanged(EventArgs e)
        {
            var handler = LanguageChanged;
            if (handler != null) { handler(this, e); }
        }

        public event EventHandler ThemeChanged;
        private void OnThemeChanged(EventArgs e)
        {
            var handler = ThemeChanged;
            if (handler != null) { handler(this, e); }
        }

        public static Appl Instance
        {
            get
            {
                // The first read runs the constructor and so the whole Initialize sequence,
                // including loading the asset files.
                if (s_instance == null) { s_instance = new Appl(); }
                return s_instance;
            }
        }

        public Application CurrentApplication
        {
            get
            {
                // When no Application exists yet, one is created. Constructing a WPF Application
                // makes it Application.Current, so later reads return that same object.
                var result = Application.Current;
                if (result == null)
                {
                    result = new Application();
                    // This handler is attached only to an application created here. It shows the
                    // exception text in an error box and marks the exception handled, so the
                    // dispatcher keeps running instead of ending the process.
                    result.DispatcherUnhandledException +=
                        (sender, e) =>
                        {
                            var messge = e != null && e.Exception != null
                                       ? e.Exception.ToString()
                                       : string.Empty;

                            MessageBox.Show(messge,
                                            string.Empty,
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Error);

                            e.Handled = true;
                        };
                }
                return result;
            }

        }

        public Language CurrentLanguage
        {
            get { return _currentLanguage ?? Language.Default; }
            set
            {
                // The check compares against the raw field, not the getter. For example, with
                // language X current, setting null stores Language.Default, whose culture is
                // invariant, and the culture and events are updated before listeners are told.
                if (_currentLanguage != value)
                {
                    _currentLanguage = value ?? Language.Default;
                    Culture = _currentLanguage.Culture;
                    OnPropertyChanged("CurrentLanguage");
                    OnLanguageChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Reads and writes the UI culture only; Initialize keeps CurrentCulture invariant. The
        /// setter also hands the culture to the localization extension's dictionary, so localized
        /// text uses the same culture as the thread.
        /// </summary>
        private CultureInfo Culture
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
            set
            {
                var culture = value ?? CultureInfo.InvariantCulture;

                Thread.CurrentThread.CurrentUICulture = culture;
                LocalizeDictionary.Instance.Culture = culture;
            }
        }

        public LanguageCollection Languages
        {
            get { return _laguages; }
            set
            {
                if (_laguages != value)
                {
                    _laguages = value;
                    OnPropertyChanged("Languages");
                }
            }
        }

        public Chrome CurrentChrome
        {
            get { return _currentChrome ?? Chrome.Default; }
            set
            {
                if (_currentChrome != value)
                {
                    _currentChrome = value ?? Chrome.Default;
                    OnPropertyChanged("CurrentChrome");
                }
            }
        }

        public ChromeCollection Chromes
        {
            get { return _chromes; }
            set
            {
                if (_chromes != value)
                {
                    _chromes = value;
                    OnPropertyChanged("Chromes");
                }
            }
        }

        public Theme CurrentTheme
        {
            get { return _currentTheme ?? Theme.Default; }
            set
            {
                if (_currentTheme != value)
                {
                    // The previous theme is unloaded before the new one is loaded. With a null
                    // value the old theme is unloaded, nothing is loaded, and Theme.Default is
                    // stored. Reaching CurrentApplication here may create the Application.
                    if (_currentTheme != null)
                    {
                        _currentTheme.Unload(CurrentApplication.Resources.MergedDictionaries);
                    }

                    if (value != null)
                    {
                        value.Load(CurrentApplication.Resources.MergedDictionaries);
                    }

                    _currentTheme = value ?? Theme.Default;
                    OnPropertyChanged("CurrentTheme");
                    OnThemeChanged(EventArgs.Empty);
                }
            }
        }

        public ThemeCollection Themes
        {
            get { return _themes; }
            set
            {
                if (_themes != value)
                {
                    _themes = value;
                    OnPropertyChanged("Themes");
                }
            }
        }

        /// <summary>
        /// Loaded once from Assets/Resources.xaml by InitializeResources. Nothing here merges it
        /// into the application.
        /// </summary>
        public ResourceDictionary Resources
        {
            get;
            private set;
        }

        public Appl()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Number and date formatting on this thread stays invariant. BackupCulture runs before
            // InitializeLanguages changes the UI culture, so the backup holds the original one.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            BackupCulture();

            // Themes come last because setting CurrentTheme touches the application's resources.
            InitializeResources();
            InitializeLanguages();
            InitializeChromes();
            InitializeThemes();
        }

        private void InitializeResources()
        {
            var uri = new Uri("/Privaren.Windows;component/Assets/Resources.xaml", UriKind.Relative);
            Resources = (ResourceDictionary)Application.LoadComponent(uri);
        }

        private void InitializeLanguages()
        {
            var uri = new Uri("/Privaren.Windows;component/Assets/Languages.xaml", UriKind.Relative);

            // The asset's root must be a Language array, or the cast throws. The first entry
            // becomes current; an empty list gives null, which the setter turns into
            // Language.Default.
            Languages = new LanguageCollection((Language[])Application.LoadComponent(uri));
            CurrentLanguage = Languages != null && Languages.Count > 0
                            ? Languages[0]
                            : null;
        }

        private void InitializeChromes()
        {
            var uri = new Uri("/Privaren.Windows;component/Assets/Chromes.xaml", UriKind.Relative);

            Chromes = new ChromeCollection((Chrome[])Application.LoadComponent(uri));
            CurrentChrome = Chromes != null && Chromes.Count > 0
                          ? Chromes[0]
                          : null;
        }

        private void InitializeThemes()
        {
            // Six themes, each with a localization key for its name and a skin read from a XAML
            // resource in another assembly.
            Themes = new ThemeCollection(new Theme[]
            {
                new Theme()
                {
                    DisplayNameKey = "Privaren.Windows:ThemeResources:BureauBlack_Name",
                    Skin = new Privaren.Themes.Skins.LooseXamlSkin(null,
                        new Uri("/Atom.Themes;component/BureauBlackTheme.xaml", UriKind.Relative))
                },
                new Theme()
                {
                    DisplayNameKey = "Privaren.Windows:ThemeResources:BureauBlue_Name",
                    Skin = new Privaren.Themes.Skins.LooseXamlSkin(null,
                        new Uri("/Atom.Themes;component/BureauBlueTheme.xaml", UriKind.Relative))
                },
                new Theme()
                {
                    DisplayNameKey = "Privaren.Windows:ThemeResources:ExpressionDark_Name",
                    Skin = new Privaren.Themes.Skins.LooseXamlSkin(null,
                        new Uri("/Atom.Themes;component/ExpressionDarkTheme.xaml", UriKind.Relative))
                },
                new Theme()
                {
                    DisplayNameKey = "Privaren.Windows:ThemeResources:ExpressionLight_Name",
                    Skin = new Privaren.Themes.Skins.LooseXamlSkin(null,
                        new Uri("/Atom.Themes;component/ExpressionLightTheme.xaml", UriKind.Relative))
                },
                new Theme()
                {
                    DisplayNameKey = "Privaren.Windows:ThemeResources:ShinyBlue_Name",
                    Skin = new Privaren.Themes.Skins.LooseXamlSkin(null,
                        new Uri("/Atom.Themes;component/ShinyBlueTheme.xaml", UriKind.Relative))
                },
                new Theme()
                {
                    DisplayNameKey = "Privaren.Windows:ThemeResources:ShinyRed_Name",
                    Skin = new Privaren.Themes.Skins.LooseXamlSkin(null,
                        new Uri("/Atom.Themes;component/ShinyRedTheme.xaml", UriKind.Relative))
                },
            });
            // Index 2 is the third entry, the ExpressionDark theme. Assigning it through
            // CurrentTheme loads its skin into the application resources.
            CurrentTheme = Themes[2];
        }

        private void BackupCulture()
        {
            _backupCulture = Culture;
        }

        /// <summary>
        /// This changes only the thread and dictionary culture, with no events, so CurrentLanguage
        /// may disagree with it until RestoreCurrentCulture is called.
        /// </summary>
        public void RestoreBackupCulture()
        {
            Culture = _backupCulture;
        }

        public void RestoreCurrentCulture()
        {
            Culture = CurrentLanguage.Culture;
        }

        public void AddResources(ResourceDictionary resources)
        {
            if (resources == null) throw new ArgumentNullException("resources");

            // Merging the same dictionary twice throws InvalidOperationException. RemoveResources
            // likewise throws when the dictionary isn't merged. The check uses reference equality.
            if (CurrentApplication.Resources.MergedDictionaries.Contains(resources))
            {
                throw new InvalidOperationException();
            }

            CurrentApplication.Resources.MergedDictionaries.Add(resources);
        }

        public void RemoveResources(ResourceDictionary resources)
        {
            if (resources == null) throw new ArgumentNullException("resources");

            if (!CurrentApplication.Resources.MergedDictionaries.Contains(resources))
            {
                throw new InvalidOperationException();
            }

            CurrentApplication.Resources.MergedDictionaries.Remove(resources);
        }
    }
}
