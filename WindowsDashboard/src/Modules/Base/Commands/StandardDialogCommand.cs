using System;
using WindowsDashboard.Modules.Base.ViewModels;

namespace WindowsDashboard.Modules.Base.Commands
{
    /// <summary>
    /// A command that can be connected with a <see cref="IPropertiesViewModelBase{T}"/> via XAML.
    /// </summary>
    public class StandardDialogCommand<T> : CommandBase
    {
        private readonly IPropertiesViewModelBase<T> _vm;

        #region Impl. of CommandBase

        public override void Execute(object parameter)
        {
            // The parameter comes from XAML, often as a string; 1 means OK and any other value, or
            // none, means Cancel. Non-numeric text throws.
            int result = parameter != null ? Convert.ToInt32(parameter) : 0;

            if ( result == 1)
            {
                _vm.Okay();
                return;
            }

            _vm.Cancel();
        }

        #endregion

        #region CTOR

        public StandardDialogCommand( IPropertiesViewModelBase<T> vm )
        {
            _vm = vm;
        }

        #endregion
    }
}
