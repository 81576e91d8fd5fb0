using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Connections.ViewModels;

namespace WindowsDashboard.Modules.Connections.Commands
{
    /// <summary>
    /// The connections' context menu entry that looks the selected row's remote address up online.
    /// </summary>
    public class SearchOnlineCommand : CommandBase
    {
        private readonly ConnectionsViewModel _vm;

        public SearchOnlineCommand(ConnectionsViewModel vm)
        {
            _vm = vm;
        }

        public override void Execute(object parameter)
        {
            _vm.SearchOnline();
        }
    }
}
