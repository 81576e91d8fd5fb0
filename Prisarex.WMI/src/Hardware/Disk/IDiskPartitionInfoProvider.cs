using Prisarex.Models.Hardware.Disk;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Disk
{
    public interface IDiskPartitionInfoProvider : IWmiPullModelBase<IDiskPartitionInfo>
    {
    }
}
