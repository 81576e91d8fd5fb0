using System.Windows.Input;
using WindowsDashboard.Modules.Base.ViewModels;

namespace WindowsDashboard.Modules.Base.Commands
{
    public class MenuRefreshCommand : CommandBase
    {
        private readonly IContentViewModelBase _vm;

        #region CTOR

        public MenuRefreshCommand( IContentViewModelBase vm )
        {
            _vm = vm;
        }

        #endregion 

        #region Methods

        public override bool CanExecute(object parameter)
        {
            return _vm.IsUpdatable;
        }

        public override void Execute( object parameter )
        {
            // Passes the requery trigger as the completion callback so buttons disabled during the
            // update are re-enabled when it finishes.
            _vm.UpdateAsync(CommandManager.InvalidateRequerySuggested);
        }

        #endregion

    }

}
