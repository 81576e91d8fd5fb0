/*
 * One optional Windows feature with change notification: its name, package name, numeric install
 * state and read-only text for that state.
 */
using Prisarex.Extensions.MVVM.Interfaces;
using WindowsDashboard.Modules.Base.Models;

namespace WindowsDashboard.Modules.InstalledApps.Models
{
    public interface IOptionalFeatureModel : IModelBase, INotify
    {
        string Name { get; set; }

        string PackageName { get; set; }

        int InstallState { get; set; }

        string InstallStateText { get; }
    }
}
