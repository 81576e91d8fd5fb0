/*
 * A command that ignores its parameter and asks the shell view model, given at construction, to
 * OpenHelp.
 */
using WindowsDashboard.Shell.ViewModels;
using WindowsDashboard.Modules.Base.Commands;

namespace WindowsDashboard.Shell.Commands
{
    public class HelpCommand : CommandBase
    {
        private readonly IShellViewModel _vm;

        public HelpCommand(IShellViewModel vm)
        {
            _vm = vm;
        }

        public override void Execute(object parameter)
        {
            _vm.OpenHelp();
        }
    }
}
