/*
 * Describes one navigable module: its names, view and view model types with settable instances,
 * group, load callback, and flags for loading, visibility, professional-only and local-only.
 */
#region Using Directives

using System;

#endregion

namespace WindowsDashboard.Shell.Models
{
    public interface IModuleItem
    {
        string DisplayName { get; }
        string FriendlyName { get; }
        Type ViewType { get; }
        string ViewPath { get; }
        object View { get; set; }
        Type ViewModelType { get; }
        object ViewModel { get; set; }
        string GroupName { get; }
        Action OnLoadedAction { get; set; }
        bool IsProfessionalOnly { get; }
        bool IsLocalOnly { get; }
        bool IsLoaded { get; set; }
        bool IsVisible { get; set; }
    } 
}
