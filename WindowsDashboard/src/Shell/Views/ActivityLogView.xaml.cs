namespace WindowsDashboard.Shell.Views
{
    /// <summary>
    /// Lists the entries of the logging service; a selected entry shows its description.
    /// </summary>
    public partial class ActivityLogView
    {
        public ActivityLogView()
        {
            DataContext = App.GlobalMembers.Dispatcher;
            InitializeComponent();
        }
    }
}
