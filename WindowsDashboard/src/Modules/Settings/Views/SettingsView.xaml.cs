namespace WindowsDashboard.Modules.Settings.Views
{
    /// <summary>
    /// The page of the shell's "settings" title link: appearance, adjustments and professional.
    /// </summary>
    public partial class SettingsView
    {
        public SettingsView()
        {
            InitializeComponent();
        }
    }
}
