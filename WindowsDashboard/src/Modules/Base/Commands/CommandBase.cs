using System;
using System.Windows.Input;

namespace WindowsDashboard.Modules.Base.Commands
{
    /// <summary>
    /// A base command that implements the <see cref="ICommand"/> interface.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        #region Impl. of ICommand

        /// <summary>
        /// Forwards to CommandManager.RequerySuggested, so WPF re-evaluates CanExecute on its own
        /// requery passes rather than on explicit events.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        #endregion

        #region Methods

        public abstract void Execute(object parameter);

        public virtual bool CanExecute(object parameter) => true;

        #endregion

    }
}
