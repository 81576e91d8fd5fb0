/*
 * Runs context-menu actions for the startup list against the startup view model, choosing the
 * action from a string parameter. Only "changestate" performs any work.
 */
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.StartUp.ViewModels;

namespace WindowsDashboard.Modules.StartUp.Commands
{
    public class ContextMenuCommand : CommandBase
    {
        public ContextMenuCommand(IStartUpViewModel vm)
        {
            _globals = App.GlobalMembers;
            _vm = vm;
        }

        public override bool CanExecute(object parameter)
        {
            var mode = parameter as string;
            // A null, empty or non-string parameter disables the command. "changestate" also needs
            // admin rights, and any other mode is allowed.
            if (string.IsNullOrEmpty(mode))
                return false;
            switch (mode)
            {
                case "changestate": return _globals.IsAdmin;
                default: return true;
            }
        }

        public override void Execute(object parameter)
        {
            var mode = parameter as string;
            // Execution also needs a selected row and a local machine.
            if (string.IsNullOrEmpty(mode) || _vm.CurrentViewItem == null || !_globals.IsLocalMachine)
                return;

            switch (mode)
            {
                case "changestate":
                    _vm.ChangeProgramState();
                    break;
            }
        }

        #region properties
        private readonly GlobalMembers _globals;
        private readonly IStartUpViewModel _vm;
        #endregion

    }
}
