using WindowsDashboard.Modules.Base.ViewModels;

namespace WindowsDashboard.Modules.Base.Commands
{
    public class ExportCommand : CommandBase
    {
        private readonly IContentViewModelBase _vm;

        #region CTOR

        public ExportCommand( IContentViewModelBase vm )
        {
            _vm = vm;
        }

        #endregion

        /// <summary>
        /// Export is offered only while the view model reports it is updatable, matching the
        /// refresh command.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return _vm.IsUpdatable;
        }

        public override void Execute( object parameter )
        {
            _vm.ExportToCSV();
        }
    }
}
