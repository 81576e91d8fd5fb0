using Prisarex.Models.Hardware.Disk;

using static Prisarex.Models.Enums;

namespace Prisarex.Models.Hardware.Disk
{
    /// <summary>
    /// Maps a partition DeviceId to a drive name.
    /// </summary>
    public interface ILogicalDiskToPartitionInfo
    {
        string DeviceId { get; set; }
        string Drive { get; set; }
    }
}
