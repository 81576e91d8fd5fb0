using WindowsDashboard.Modules.Settings.ViewModels;

namespace WindowsDashboard.Modules.Settings.Views
{
  public partial class SettingsAppearanceView
  {
    public SettingsAppearanceView()
    {
      // Set before InitializeComponent so the XAML bindings find their source at once.
      DataContext = new SettingsAppearanceViewModel();
      InitializeComponent();
    }
  }
}
