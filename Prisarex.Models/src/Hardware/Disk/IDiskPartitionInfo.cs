using Prisarex.Models.Hardware.Disk;

namespace Prisarex.Models.Hardware.Disk
{
    /// <summary>
    /// Contract for a partition on a physical drive.
    /// </summary>
    public interface IDiskPartitionInfo
    {
        long BlockSize { get; set; }
        bool Bootable { get; set; }
        string Description { get; set; }
        string DeviceId { get; set; }
        /// <summary>
        /// Matches the Index of the owning drive.
        /// </summary>
        int DiskIndex { get; set; }
        int Index { get; set; }
        bool PrimaryPartition { get; set; }
        long Size { get; set; }
        long StartingOffset { get; set; }
        string Type { get; set; }
        /// <summary>
        /// Null when no logical volume sits on the partition.
        /// </summary>
        ILogicalDiskInfo AssociatedLogicalDisk { get; set; }
    }
}
