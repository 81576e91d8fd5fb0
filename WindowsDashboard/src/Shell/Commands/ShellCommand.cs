/*
 * A command whose Execute ignores its parameter and calls RunInAdminMode on the shell view model
 * given at construction.
 */
using WindowsDashboard.Shell.ViewModels;
using WindowsDashboard.Modules.Base.Commands;

namespace WindowsDashboard.Shell.Commands
{
    public class ShellCommand : CommandBase
    {
        private readonly IShellViewModel _vm;

        public ShellCommand(IShellViewModel vm)
        {
            _vm = vm;
        }

        public override void Execute(object parameter)
        {
            _vm.RunInAdminMode();
        }
    }
}
