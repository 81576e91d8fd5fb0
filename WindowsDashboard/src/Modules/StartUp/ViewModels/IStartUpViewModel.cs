/*
 * Declares the startup-programs list view model over IStartUpModel, adding process context-menu
 * members, a read-only context-menu command, and ChangeProgramState.
 */
#region Using Directives

using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.StartUp.Commands;
using WindowsDashboard.Modules.StartUp.Models;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.StartUp.ViewModels
{
    public interface IStartUpViewModel : IModuleViewModelBase<IStartUpModel>, IContentViewModelBase, IProcessContextMenu
    {
        ContextMenuCommand ContextMenuCommand { get; }
        void ChangeProgramState();
    }
}
