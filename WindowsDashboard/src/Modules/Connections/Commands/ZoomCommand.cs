using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Connections.ViewModels;

namespace WindowsDashboard.Modules.Connections.Commands
{
    /// <summary>
    /// Switches the connection dialog's TCP state diagram between its two sizes.
    /// </summary>
    public class ZoomCommand : CommandBase
    {
        private readonly ConnectionPropertiesViewModel _vm;

        public ZoomCommand(ConnectionPropertiesViewModel vm)
        {
            _vm = vm;
        }

        public override void Execute(object parameter)
        {
            _vm.Zoom();
        }
    }
}
