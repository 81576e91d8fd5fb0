using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Base.Models;

namespace WindowsDashboard.Modules.Base.Commands
{
    public class MenuRelatedProcessCommand<T> : CommandBase where T : IHasProcessId
    {
        private readonly IModuleViewModelBase<T> _vm;

        #region CTOR

        public MenuRelatedProcessCommand( IModuleViewModelBase<T> vm )
        {
            _vm = vm;
        }

        #endregion 

        public override bool CanExecute( object parameter )
        {
            T cur = _vm.CurrentViewItem;
            // A process id of 0 is treated as having no related process, so the command stays
            // disabled for it and when nothing is selected.
            return cur != null && cur.ProcessId != 0;
        }

        public override void Execute( object parameter )
        {
            _vm.GoToRelatedProcess();
        }
    }
}
