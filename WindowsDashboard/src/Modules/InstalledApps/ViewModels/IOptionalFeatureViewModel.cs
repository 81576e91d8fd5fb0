/*
 * The optional-features module view model over IOptionalFeatureModel rows, adding one action that
 * opens Windows Features.
 */
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.InstalledApps.Models;

namespace WindowsDashboard.Modules.InstalledApps.ViewModels
{
    public interface IOptionalFeatureViewModel : IModuleViewModelBase<IOptionalFeatureModel>
    {
        void OpenWindowsFeatures();
    }
}
