using Prisarex.Models.InstalledApps;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.InstalledApps
{
    public interface IOptionalFeatureInfoProvider : IWmiPullModelBase<IOptionalFeatureInfo>
    {
    }
}
