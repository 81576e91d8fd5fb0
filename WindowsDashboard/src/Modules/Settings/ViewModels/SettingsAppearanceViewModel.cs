/*
 * Keeps the theme, accent colour and font size pickers in step with the global appearance manager
 * in both directions. Setting a property applies the value to the manager and stores it in the
 * user settings. The manager's PropertyChanged event re-reads the theme and accent colour, so
 * changes made elsewhere show up in the pickers. Only a dark and a light theme and a fixed palette
 * of fourteen accent colours are offered.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using WindowsDashboard.Assets.Constants;
using FirstFloor.ModernUI.Presentation;

namespace WindowsDashboard.Modules.Settings.ViewModels
{
  public class SettingsAppearanceViewModel : Prisarex.Extensions.MVVM.Models.ModelBase, ISettingsAppearanceViewModel
  {
    private readonly UserSettings _userSettings;
    private const string FontSmall = "small";
    private const string FontLarge = "large";
    private Color _selectedAccentColor;
    private Link _selectedTheme;
    private string _selectedFontSize;

    /// <summary>
    /// Returns a new two-item array on each read, in the order small, large.
    /// </summary>
    public string[] FontSizes
    {
      get { return new[] { FontSmall, FontLarge }; }
    }
    public Link SelectedTheme
    {
      get { return _selectedTheme; }
      set
      {
        var selectedTheme = value;
        NotifyOfChange(() => SelectedTheme, value, ref _selectedTheme,
          () =>
          {
            // The steps run in this order: apply the theme to the manager, persist it, then let
            // the app refresh its theme.
            AppearanceManager.Current.ThemeSource = selectedTheme.Source;
            _userSettings.ApplicationThemeUri = selectedTheme.Source;
            App.UpdateTheme();
          });
      }
    }
    public string SelectedFontSize
    {
      get { return _selectedFontSize; }
      set
      {
        var selectedFontSize = value;
        NotifyOfChange(() => SelectedFontSize, value, ref _selectedFontSize,
          () =>
          {
            // Any value other than "large", including null, maps to Small.
            var fontsize = (selectedFontSize == FontLarge ? FontSize.Large : FontSize.Small);
            AppearanceManager.Current.FontSize = fontsize;
            _userSettings.FontSize = fontsize;
          });
      }
    }
    public Color SelectedAccentColor
    {
      get { return _selectedAccentColor; }
      set
      {
        var selectedAccentColor = value;
        NotifyOfChange(() => SelectedAccentColor, value, ref _selectedAccentColor,
          () =>
          {
            AppearanceManager.Current.AccentColor = selectedAccentColor;
            _userSettings.ApplicationAccentColor = selectedAccentColor;
          });
      }
    }

    public LinkCollection Themes { get; } = new LinkCollection();
    /// <summary>
    /// These fourteen palette constants are the only accent colours offered.
    /// </summary>
    public Color[] AccentColors { get;} =
    {
      PalletteConstants.ColorLime,
      PalletteConstants.ColorEmerald,
      PalletteConstants.ColorTeal,
      PalletteConstants.ColorBlue,
      PalletteConstants.ColorIndigo,
      PalletteConstants.ColorViolet,
      PalletteConstants.ColorMagenta,
      PalletteConstants.ColorCrimson,
      PalletteConstants.ColorOrange,
      PalletteConstants.ColorBrown,
      PalletteConstants.ColorOlive,
      PalletteConstants.ColorSteel,
      PalletteConstants.ColorMauve,
      PalletteConstants.ColorTaupe,
    };

    public SettingsAppearanceViewModel()
    {
      _userSettings = App.UserSettings;
      // Each link's Source is what SyncThemeAndColor compares against the manager's current theme.
      Themes.Add(new Link { DisplayName = "dark", Source = AppearanceManager.DarkThemeSource });
      Themes.Add(new Link { DisplayName = "light", Source = AppearanceManager.LightThemeSource });
      // Font size is read only here; the appearance handler does not resync it.
      SelectedFontSize = AppearanceManager.Current.FontSize == FontSize.Large ? FontLarge : FontSmall;

      SyncThemeAndColor();
      AppearanceManager.Current.PropertyChanged += OnAppearanceManagerPropertyChanged;
    }

    private void SyncThemeAndColor()
    {
      // The match is by Source equality, so a current theme that is neither dark nor light yields
      // null.
      SelectedTheme = Themes.FirstOrDefault(l => l.Source.Equals(AppearanceManager.Current.ThemeSource));
      SelectedAccentColor = AppearanceManager.Current.AccentColor;
    }
    private void OnAppearanceManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Property names are matched as literal strings; other manager changes, such as FontSize,
      // are ignored.
      if (e.PropertyName != "ThemeSource" && e.PropertyName != "AccentColor") return;
      SyncThemeAndColor();
    }
  }
}
