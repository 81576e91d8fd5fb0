/*
 * Routes the run-task dialog's buttons to its view model. The command parameter picks Okay (0),
 * Cancel (1) or Browse (2), and only Okay is disabled while the task text is blank.
 */
using System;

using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Processes.ViewModels;


namespace WindowsDashboard.Modules.Processes.Commands
{
    public class ExecuteTaskButtonCommand : CommandBase
    {
        readonly IExecuteTaskViewModel _vm;

        public ExecuteTaskButtonCommand(IExecuteTaskViewModel vm)
        {
            _vm = vm;
        }

        public override bool CanExecute(object parameter)
        {
            // Convert.ToInt32 turns a null parameter into 0, so a button with no parameter counts
            // as Okay.
            return Convert.ToInt32(parameter) != 0 || !string.IsNullOrEmpty(_vm.CurrentTask.Trim());
        }

        public override void Execute(object parameter)
        {
            switch (Convert.ToInt32(parameter))
            {
                case 0:
                    _vm.Okay();
                    break;

                case 1:
                    _vm.Cancel();
                    break;

                case 2:
                    _vm.Browse();
                    break;
            }
        }
    }
}
