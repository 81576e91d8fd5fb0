using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.ViewModels;

namespace WindowsDashboard.Controls.Search.Commands
{
    /// <summary>
    /// Runs the view model's search action, the same one Enter in the search box runs.
    /// </summary>
    public class SearchCommand<T> : CommandBase
    {
        private readonly IModuleViewModelBase<T> _vm;

        public SearchCommand(IModuleViewModelBase<T> vm)
        {
            _vm = vm;
        }

        public override void Execute(object parameter)
        {
            _vm.OnSearchAction?.Invoke();
        }
    }
}
