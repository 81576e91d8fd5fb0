/*
 * Builds the view from its XAML and then runs SetEvents, which after the base wiring calls
 * BuildUI(0, false) on the view model; SystemInfoViewBase ties ScreenBase to ISystemInfoModel.
 */
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.SystemInfo.Models;

namespace WindowsDashboard.Modules.SystemInfo.Views
{
    public sealed partial class SystemInfoView
    {
        public SystemInfoView()
        {
            InitializeComponent();

            SetEvents();
        }

        protected override void SetEvents()
        {
            base.SetEvents();

            ViewModel.BuildUI(0, false);
        }
    }

    public class SystemInfoViewBase : ScreenBase<ISystemInfoModel>
    {
        public SystemInfoViewBase()
        {
        }
    }
}
