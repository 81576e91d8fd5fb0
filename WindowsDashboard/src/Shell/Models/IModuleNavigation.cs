/*
 * Maps a view type to its content view model, so callers can reach a module's view model from that
 * type.
 */
#region Using Directives

using System;
using WindowsDashboard.Modules.Base.ViewModels;

#endregion

namespace WindowsDashboard.Shell.Models
{
    public interface IModuleNavigation
    {
        IContentViewModelBase GetViewModel(Type viewType);
    }
}
