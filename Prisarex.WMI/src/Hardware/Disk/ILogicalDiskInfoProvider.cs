using Prisarex.Models.Hardware.Disk;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Disk
{
    public interface ILogicalDiskInfoProvider : IWmiPullModelBase<ILogicalDiskInfo>
    {
    }
}
