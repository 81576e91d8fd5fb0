/*
 * Changes the priority of the selected process. The menu parameter names a SetProcessPriority
 * member, which is parsed and passed to the processes view model.
 */
using System;

using static Prisarex.Models.Enums;

using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Processes.ViewModels;


namespace WindowsDashboard.Modules.Processes.Commands
{
    public class ProcessPriorityCommand : CommandBase
    {
        readonly IProcessesViewModel _vm;

        public ProcessPriorityCommand(IProcessesViewModel vm)
        {
            _vm = vm;
        }

        public override bool CanExecute(object parameter)
        {
            if (_vm.CurrentViewItem == null)
            {
                return false;
            }

            // The parameter is not consulted here. The command is off when nothing is selected or
            // when the selected row has process ID 0.
            return _vm.CurrentViewItem.IDProcess != 0;
        }

        public override void Execute(object parameter)
        {
            if (parameter == null)
            {
                return;
            }

            // An unknown name makes Enum.Parse throw.
            object o = Enum.Parse(typeof(SetProcessPriority), parameter.ToString());

            if (o == null)
            {
                return;
            }

            SetProcessPriority priorityType = (SetProcessPriority)o;

            _vm.SetProcessPriority(priorityType);
        }
    }
}
