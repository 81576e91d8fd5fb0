using static Prisarex.Models.Enums;

namespace Prisarex.Models.Hardware.Disk
{
    /// <summary>
    /// Contract for a logical volume.
    /// </summary>
    public interface ILogicalDiskInfo
    {
        DeviceAvailability Availability { get; set; }
        int ConfigManagerErrorCode { get; set; }
        string Description { get; set; }
        string DeviceId { get; set; }
        DriveTypes DriveType { get; set; }
        string FileSystem { get; set; }
        /// <summary>
        /// FreeSpace and Size are bytes, held as long to fit large volumes.
        /// </summary>
        long FreeSpace { get; set; }
        /// <summary>
        /// Kept as a string, unparsed.
        /// </summary>
        string InstallDate { get; set; }
        int MediaType { get; set; }
        string Name { get; set; }
        long Size { get; set; }
        DriveStatusInfo StatusInfo { get; set; }
        bool SupportsDiskQuotas { get; set; }
        bool SupportsFileBasedCompression { get; set; }
        bool VolumeDirty { get; set; }
        string VolumeName { get; set; }
        string VolumeSerialNumber { get; set; }
    }
}
