using WindowsDashboard.Modules.Settings.ViewModels;

namespace WindowsDashboard.Modules.Settings.Views
{
    public partial class SettingsProfessionalView
    {
        public SettingsProfessionalView()
        {
            // Reads the installed state from the registry each time the page is built.
            DataContext = new SettingsProfessionalViewModel();
            InitializeComponent();
        }
    }
}
