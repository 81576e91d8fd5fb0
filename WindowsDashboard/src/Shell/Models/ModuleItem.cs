using System;

namespace WindowsDashboard.Shell.Models
{
    /// <summary>
    /// One entry of the shell's module list: names from ModuleConstants, the page to navigate to
    /// and the view model type the container builds for it.
    /// </summary>
    public class ModuleItem : IModuleItem
    {
        public ModuleItem(string friendlyName, string displayName, string groupName, Type viewType, string viewPath,
            Type viewModelType, bool isLocalOnly = false)
        {
            FriendlyName = friendlyName;
            DisplayName = displayName;
            GroupName = groupName;
            ViewType = viewType;
            ViewPath = viewPath;
            ViewModelType = viewModelType;
            IsLocalOnly = isLocalOnly;
            IsVisible = true;
        }

        public string DisplayName { get; }
        public string FriendlyName { get; }
        public Type ViewType { get; }
        public string ViewPath { get; }
        public object View { get; set; }
        public Type ViewModelType { get; }
        public object ViewModel { get; set; }
        public string GroupName { get; }
        public Action OnLoadedAction { get; set; }
        public bool IsProfessionalOnly { get; }
        public bool IsLocalOnly { get; }
        public bool IsLoaded { get; set; }
        public bool IsVisible { get; set; }
    }
}
