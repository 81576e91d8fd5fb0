/*
 * Holds the user's display and data preferences, which App loads from and saves to a settings file
 * through SettingsProvider. Each setter passes the property, the new value and its backing field
 * by reference to NotifyOfChange. The constructor sets defaults before App hands the object to
 * LoadSettings, and App.UpdateTheme reads the theme, accent colour and font size from it.
 */
using System.Windows.Media;
using FirstFloor.ModernUI.Presentation;
using WindowsDashboard.Assets.Constants;
using WindowsDashboard.Modules.Base.Models;
using Prisarex.AstronomyV3.SettingsManager;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard
{
    public class UserSettings : ModelBase, ISettings
    {
        private Units _memUnits;
        public Units MemUnits
        {
            get => _memUnits;
            set => NotifyOfChange(() => MemUnits, value, ref _memUnits);
        }

        private int _floatingPoint;
        public int FloatingPoint
        {
            get => _floatingPoint;
            set => NotifyOfChange(() => FloatingPoint, value, ref _floatingPoint);
        }

        private double _maxBeforeDecimal;
        public double MaxBeforeDecimal
        {
            get => _maxBeforeDecimal;
            set => NotifyOfChange(() => MaxBeforeDecimal, value, ref _maxBeforeDecimal);
        }

        private Color _applicationAccentColor;
        public Color ApplicationAccentColor
        {
            get => _applicationAccentColor;
            // This and the following setters are internal, so only code in this assembly can
            // change them, unlike the first three properties.
            internal set => NotifyOfChange(() => ApplicationAccentColor, value, ref _applicationAccentColor);
        }

        private System.Uri _applicationTheme;
        /// <summary>
        /// UpdateTheme loads the light dictionary only when this equals LightThemeSource; any other
        /// value, including the dark default, gets the dark one.
        /// </summary>
        public System.Uri ApplicationThemeUri
        {
            get => _applicationTheme;
            internal set => NotifyOfChange(() => ApplicationThemeUri, value, ref _applicationTheme);
        }

        private bool _allowAliasing;
        public bool AllowAliasing
        {
            get => _allowAliasing;
            internal set => NotifyOfChange(() => AllowAliasing, value, ref _allowAliasing);
        }

        private FontSize _fontSize;
        public FontSize FontSize
        {
            get => _fontSize;
            internal set => NotifyOfChange(() => FontSize, value, ref _fontSize);
        }

        private int _eventRangeInHours;
        public int EventRangeInHours
        {
            get => _eventRangeInHours;
            internal set => NotifyOfChange(() => EventRangeInHours, value, ref _eventRangeInHours);
        }

        /// <summary>
        /// Not set in SetDefaultSettings, so it starts false unless loaded.
        /// </summary>
        private bool _autoLogin;
        public bool AutoLogin
        {
            get => _autoLogin;
            internal set => NotifyOfChange(() => AutoLogin, value, ref _autoLogin);
        }

        public UserSettings()
        {
            SetDefaultSettings();
        }

        /// <summary>
        /// Sets Default Settings
        /// </summary>
        private void SetDefaultSettings()
        {
            MemUnits = Units.InKb;
            FloatingPoint = 2;
            MaxBeforeDecimal = 100;
            ApplicationAccentColor = PalletteConstants.ColorBlue;
            ApplicationThemeUri = AppearanceManager.DarkThemeSource;
            AllowAliasing = true;
            FontSize = FontSize.Large;
            EventRangeInHours = 48;
        }
    }
}
