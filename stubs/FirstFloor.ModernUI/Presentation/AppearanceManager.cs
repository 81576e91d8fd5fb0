// Stand-in for ModernUI.WPF (see AssemblyInfo.cs).
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace FirstFloor.ModernUI.Presentation
{
    /// <summary>
    /// The application's theme dictionary, accent colour and font size, written to the
    /// application resources (keys WindowBackground and WindowText from the theme, AccentColor,
    /// Accent and DefaultFontSize).
    /// </summary>
    public class AppearanceManager : INotifyPropertyChanged
    {
        public static readonly Uri DarkThemeSource = new Uri("/FirstFloor.ModernUI;component/Assets/ModernUI.Dark.xaml", UriKind.Relative);
        public static readonly Uri LightThemeSource = new Uri("/FirstFloor.ModernUI;component/Assets/ModernUI.Light.xaml", UriKind.Relative);

        private ResourceDictionary _themeDictionary;
        private Uri _themeSource;
        private Color _accentColor;
        private FontSize _fontSize;

        private AppearanceManager()
        {
        }

        public static AppearanceManager Current { get; } = new AppearanceManager();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Setting it always loads the dictionary, so it can be set again after the merged
        /// dictionaries were cleared; the earlier theme dictionary is removed.
        /// </summary>
        public Uri ThemeSource
        {
            get => _themeSource;
            set
            {
                var dictionaries = Application.Current.Resources.MergedDictionaries;
                var theme = new ResourceDictionary { Source = value };
                dictionaries.Remove(_themeDictionary);
                dictionaries.Add(theme);
                _themeDictionary = theme;
                _themeSource = value;
                OnPropertyChanged(nameof(ThemeSource));
            }
        }

        public Color AccentColor
        {
            get => _accentColor;
            set
            {
                _accentColor = value;
                Application.Current.Resources["AccentColor"] = value;
                Application.Current.Resources["Accent"] = new SolidColorBrush(value);
                OnPropertyChanged(nameof(AccentColor));
            }
        }

        public FontSize FontSize
        {
            get => _fontSize;
            set
            {
                _fontSize = value;
                Application.Current.Resources["DefaultFontSize"] = value == FontSize.Large ? 13d : 11d;
                OnPropertyChanged(nameof(FontSize));
            }
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
