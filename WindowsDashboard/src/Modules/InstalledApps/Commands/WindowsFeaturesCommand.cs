using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.InstalledApps.ViewModels;

namespace WindowsDashboard.Modules.InstalledApps.Commands
{
    /// <summary>
    /// Opens the Windows features dialog, which shows this machine's features: only while this
    /// machine is the one connected.
    /// </summary>
    public class WindowsFeaturesCommand : CommandBase
    {
        private readonly IOptionalFeatureViewModel _vm;

        public WindowsFeaturesCommand(IOptionalFeatureViewModel vm)
        {
            _vm = vm;
        }

        public override bool CanExecute(object parameter)
        {
            return App.GlobalMembers.IsLocalMachine;
        }

        public override void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _vm.OpenWindowsFeatures();
        }
    }
}
