/*
 * Turns a context-menu option name into a ProcessMenuOptionType and dispatches it to the process
 * context menu. CanExecute asks the context menu which options are allowed right now, and options
 * that need the same permission share one check. Execute calls the matching action. Both methods
 * parse the parameter the same way, so the two switches must use the same option names.
 */
using System;

using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Processes.Models;


namespace WindowsDashboard.Modules.Processes.Commands
{
    public class ProcessMenuCommand : CommandBase
    {
        readonly IProcessContextMenu _vm;

        public ProcessMenuCommand(IProcessContextMenu vm)
        {
            _vm = vm;
        }

        public override bool CanExecute(object parameter)
        {
            if (parameter == null)
            {
                return false;
            }

            // Enum.Parse is case-sensitive here and throws for an unknown name, so the menu's
            // parameter strings must match the enum member names exactly. A numeric string such as
            // "99" parses even when no member has that value, and it then falls through the switch
            // as false.
            object o = Enum.Parse(typeof(ProcessMenuOptionType), parameter.ToString());

            if (o == null)
            {
                return false;
            }

            ProcessMenuOptionType type = (ProcessMenuOptionType)o;

            // ExecuteTask is enabled whatever the current selection.
            if (type == ProcessMenuOptionType.ExecuteTask)
            {
                return true;
            }

            // Any option with no case below stays disabled.
            bool canExecute = false;

            switch (type)
            {
                case ProcessMenuOptionType.ListProcesses:
                    canExecute = _vm.CanListProcesses();
                    break;

                case ProcessMenuOptionType.EndProcess:
                // Ending a single process and ending its whole tree share one permission check.
                case ProcessMenuOptionType.EndProcessTree:
                    canExecute = _vm.CanKillProcesses();
                    break;

                case ProcessMenuOptionType.ProcessorAffinity:
                    canExecute = _vm.CanShowProcessorAffinity();
                    break;

                case ProcessMenuOptionType.AttachDebugger:
                case ProcessMenuOptionType.OpenFileLocation:
                case ProcessMenuOptionType.SearchOnline:
                case ProcessMenuOptionType.OpenFileProperties:
                    // These four options all depend on the single advanced-options switch.
                    canExecute = _vm.AllowAdvancedMenuOptions();
                    break;
            }

            return canExecute;
        }

        public override void Execute(object parameter)
        {
            if (parameter == null)
            {
                return;
            }

            object o = Enum.Parse(typeof(ProcessMenuOptionType), parameter.ToString());

            if (o == null)
            {
                return;
            }

            ProcessMenuOptionType type = (ProcessMenuOptionType)o;

            // A parsed value with no case here does nothing.
            switch (type)
            {
                case ProcessMenuOptionType.ListProcesses:
                    _vm.ListProcesses();
                    break;

                case ProcessMenuOptionType.EndProcess:
                    _vm.EndProcess();
                    break;

                case ProcessMenuOptionType.EndProcessTree:
                    _vm.EndProcessTree();
                    break;

                case ProcessMenuOptionType.AttachDebugger:
                    _vm.AttachDebugger();
                    break;

                case ProcessMenuOptionType.ProcessorAffinity:
                    _vm.ShowProcessorAffinity();
                    break;

                case ProcessMenuOptionType.OpenFileLocation:
                    _vm.OpenFileLocation();
                    break;

                case ProcessMenuOptionType.SearchOnline:
                    _vm.SearchOnline();
                    break;

                case ProcessMenuOptionType.OpenFileProperties:
                    _vm.ShowFileProperties();
                    break;

                case ProcessMenuOptionType.ExecuteTask:
                    _vm.ExecuteTask();
                    break;
            }
        }
    }
}
