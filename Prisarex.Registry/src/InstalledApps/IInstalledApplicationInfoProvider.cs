using Prisarex.Models.InstalledApps;

namespace Prisarex.Registry.InstalledApps
{
    public interface IInstalledApplicationInfoProvider
    {
        void Refresh();
        IInstalledApplicationInfo[] Results { get; }
    }
}
