using WindowsDashboard.Modules.Settings.ViewModels;

namespace WindowsDashboard.Modules.Settings.Views
{
  public partial class SettingsAppearanceView
  {
    public SettingsAppearanceView()
    {
      // Set before InitializeComponent so the XAML bindings find their source at once. The
      // container keeps one instance (Bootstrapper), as the view model stays subscribed to the
      // appearance manager.
      DataContext = App.GlobalMembers.Dispatcher.GetInstance<ISettingsAppearanceViewModel>();
      InitializeComponent();
    }
  }
}
