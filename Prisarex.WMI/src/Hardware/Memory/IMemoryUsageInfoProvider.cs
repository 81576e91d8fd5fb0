using Prisarex.Models.Hardware.Memory;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Memory
{
    public interface IMemoryUsageInfoProvider : IWmiPullModelBase<IMemoryUsageInfo>
    {
    }
}
