using WindowsDashboard.Modules.About.ViewModels;

namespace WindowsDashboard.Modules.About.Views
{
    /// <summary>
    /// The page of the shell's "about" title link; its view model comes from the container.
    /// </summary>
    public partial class AboutView
    {
        public AboutView()
        {
            DataContext = App.GlobalMembers.Dispatcher.GetInstance<IAboutViewModel>();
            InitializeComponent();
        }
    }
}
