/*
 * Lets a column-chooser menu entry toggle its process column through the processes view model, and
 * refuses any parameter that is not a column model.
 */
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.Processes.ViewModels;


namespace WindowsDashboard.Modules.Processes.Commands
{
    public class MenuSelectCategoryCommand : CommandBase
    {
        readonly IProcessesViewModel _vm;

        public MenuSelectCategoryCommand(IProcessesViewModel vm)
        {
            _vm = vm;
        }

        public override bool CanExecute(object parameter)
        {
            var column = parameter as ProcessColumnModel;
            // A null or wrong-typed parameter disables the entry, and Execute repeats the same
            // check.
            if (column == null)
            {
                return false;
            }

            // Columns flagged always visible stay disabled in the menu, so this command never
            // selects them.
            return !column.IsAlwaysVisible;
        }

        public override void Execute(object parameter)
        {
            var column = parameter as ProcessColumnModel;
            if (column == null)
            {
                return;
            }

            _vm.SetMenuSelectCategoryItem(column);
        }
    }
}
