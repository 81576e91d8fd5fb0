/*
 * Turns a menu item's command parameter into a new update speed on the view model. The parameter
 * is converted to an int and negative values are ignored. Otherwise the value is cast to the speed
 * enum, so 3000 becomes (UpdateSpeedType)3000.
 */
using WindowsDashboard.Controls.Menu.ViewModels;
using WindowsDashboard.Modules.Base.Commands;
using System;

namespace WindowsDashboard.Controls.Menu.Commands
{
    public class MenuSpeedCommand : CommandBase
    {
        private readonly IUpdateSpeedControlViewModel _vm;

        public MenuSpeedCommand(IUpdateSpeedControlViewModel vm)
        {
            _vm = vm;
        }

        public override void Execute(object parameter)
        {
            var milliseconds = Convert.ToInt32(parameter);
            if (milliseconds < 0) { return; }
            _vm.CurrentSpeed = (Enums.UpdateSpeedType)milliseconds;
        }
    }
}
