using Prisarex.Models.Hardware.Disk;
using System.Collections.Generic;

using static Prisarex.Models.Enums;

namespace Prisarex.Models.Hardware.Disk
{
    /// <summary>
    /// Contract for a physical drive and its partitions.
    /// </summary>
    public interface IDiskDriveInfo
    {
        int Index { get; set; }
        string DeviceId { get; set; }
        DeviceAvailability Availability { get; set; }
        int ConfigManagerErrorCode { get; set; }
        /// <summary>
        /// Size is long because drive capacities in bytes exceed the int range.
        /// </summary>
        long Size { get; set; }
        DriveStatusInfo StatusInfo { get; set; }
        string SerialNumber { get; set; }
        int ScsiBus { get; set; }
        int ScsiLogicalUnit { get; set; }
        int ScsiPort { get; set; }
        int ScsiTargetId { get; set; }
        string Model { get; set; }
        string InterfaceType { get; set; }
        string MediaType { get; set; }
        long TotalCylinders { get; set; }
        int TotalHeads { get; set; }
        int SectorsPerTrack { get; set; }
        long TotalSectors { get; set; }
        long TotalTracks { get; set; }
        int TracksPerCylinder { get; set; }
        /// <summary>
        /// May be null when partitions were not collected; consumers should check before iterating.
        /// </summary>
        IList<IDiskPartitionInfo> Partitions { get; set; }
    }
}
