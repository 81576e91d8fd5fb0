using WindowsDashboard.Modules.Base.ViewModels;

namespace WindowsDashboard.Modules.Base.Commands
{
    /// <summary>
    /// Always executable; the view model decides what to open when no item is selected.
    /// </summary>
    public class OpenPropertiesCommand<T> : CommandBase
    {
        private readonly IModuleViewModelBase<T> _vm;

        #region CTOR

        public OpenPropertiesCommand( IModuleViewModelBase<T> vm )
        {
            _vm = vm;
        }

        #endregion

        public override void Execute( object parameter )
        {
            _vm.OpenPropertiesDialogue();
        }
    }
}
