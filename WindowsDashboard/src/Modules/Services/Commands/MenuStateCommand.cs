/*
 * Enables and runs the service context-menu actions. Each action is keyed by a string command
 * parameter: "start", "stop", "pause", "resume" or "restart". CanExecute checks the view model's
 * selected row and the admin flag from the app globals. Execute maps the same strings to a
 * ServiceActions value and passes it to the view model's ChangeServiceState, which does the work.
 */
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Services.Models;
using WindowsDashboard.Modules.Services.ViewModels;

namespace WindowsDashboard.Modules.Services.Commands
{
    public class MenuStateCommand : CommandBase
    {
        readonly GlobalMembers _globals;
        /// <summary>
        /// The view model supplies both the selected row read in CanExecute and the
        /// ChangeServiceState call used by Execute.
        /// </summary>
        private readonly IServicesViewModel _vm;

        public MenuStateCommand(IServicesViewModel vm)
        {
            _globals = App.GlobalMembers;
            _vm = vm;
        }

        public override bool CanExecute(object parameter)
        {
            IServiceModel instance = _vm.CurrentViewItem;
            string commandStr = parameter as string;

            if (string.IsNullOrEmpty(commandStr) || instance == null)
                return false;

            // A Disabled start mode or a non-admin session turns off every action before any
            // per-command state check runs.
            if (instance.StartMode == "Disabled" || _globals.IsAdmin == false)
                return false;

            switch (commandStr)
            {
                case "start":
                    return instance.State == "Stopped";
                case "stop":
                    return instance.State == "Running" && instance.AcceptStop;
                case "pause":
                    return instance.State == "Running" && instance.AcceptPause;
                case "resume":
                    // Resume needs the Paused state and the same AcceptPause flag that governs
                    // pause, so a paused service with AcceptPause false cannot be resumed here.
                    return instance.State == "Paused" && instance.AcceptPause;
                case "restart":
                    return instance.State == "Running";
            }

            // Any unrecognised command string stays disabled.
            return false;
        }

        /// <summary>
        /// Execute does not repeat CanExecute's checks, and an unknown string falls through the
        /// switch with no effect.
        /// </summary>
        public override void Execute(object parameter)
        {
            string commandStr = parameter as string;
            if (string.IsNullOrEmpty(commandStr)) 
                return;

            switch (commandStr)
            {
                case "start":

                    _vm.ChangeServiceState(Enums.ServiceActions.Start);

                    break;

                case "stop":

                    _vm.ChangeServiceState(Enums.ServiceActions.Stop);

                    break;

                case "pause":

                    _vm.ChangeServiceState(Enums.ServiceActions.Pause);

                    break;

                case "resume":

                    _vm.ChangeServiceState(Enums.ServiceActions.Resume);

                    break;

                case "restart":

                    _vm.ChangeServiceState(Enums.ServiceActions.Restart);

                    break;


            }
        }


    }
}
