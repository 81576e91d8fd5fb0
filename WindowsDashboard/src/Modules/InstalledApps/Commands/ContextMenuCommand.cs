using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.InstalledApps.ViewModels;

namespace WindowsDashboard.Modules.InstalledApps.Commands
{
    /// <summary>
    /// The installed-applications menu: "modify", "uninstall", "openfolder", "searchonline" and
    /// "refresh". Modify, uninstall and the folder act on this machine, so only while it is the
    /// one connected; modify and uninstall follow the entry's NoModify and NoRemove flags.
    /// </summary>
    public class ContextMenuCommand : CommandBase
    {
        private readonly IInstalledApplicationViewModel _vm;

        public ContextMenuCommand(IInstalledApplicationViewModel vm)
        {
            _vm = vm;
        }

        public override bool CanExecute(object parameter)
        {
            var item = _vm.CurrentViewItem;
            var isLocal = App.GlobalMembers.IsLocalMachine;
            switch (parameter as string)
            {
                case "refresh": return _vm.IsUpdatable;
                case "searchonline": return item != null;
                case "openfolder": return isLocal && !string.IsNullOrEmpty(item?.InstallLocation);
                case "modify": return isLocal && item != null && !item.NoModify && !string.IsNullOrEmpty(item.ModifyPath);
                case "uninstall": return isLocal && item != null && !item.NoRemove && !string.IsNullOrEmpty(item.UninstallString);
                default: return false;
            }
        }

        public override void Execute(object parameter)
        {
            if (!CanExecute(parameter))
                return;

            switch (parameter as string)
            {
                case "refresh": _vm.Refresh(); break;
                case "searchonline": _vm.SearchOnline(); break;
                case "openfolder": _vm.OpenFolderLocation(); break;
                case "modify": _vm.ModifyApplication(); break;
                case "uninstall": _vm.UninstallApplication(); break;
            }
        }
    }
}
