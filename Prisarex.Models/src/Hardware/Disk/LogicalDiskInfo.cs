using System.Runtime.Serialization;
using Prisarex.Models.Hardware.Disk;

using static Prisarex.Models.Enums;

namespace Prisarex.Models.Hardware.Disk
{
    /// <summary>
    /// Serialized data contract for one logical volume.
    /// </summary>
    [DataContract]
    public class LogicalDiskInfo : ILogicalDiskInfo
    {
        #region Properties
        [DataMember]
        public DeviceAvailability Availability { get; set; }

        [DataMember]
        public int ConfigManagerErrorCode { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string DeviceId { get; set; }

        [DataMember]
        public DriveTypes DriveType { get; set; }

        [DataMember]
        public string FileSystem { get; set; }

        [DataMember]
        public long FreeSpace { get; set; }

        /// <summary>
        /// Kept as a string, so no date parsing happens on either side.
        /// </summary>
        [DataMember]
        public string InstallDate { get; set; }

        [DataMember]
        public int MediaType { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public long Size { get; set; }

        [DataMember]
        public DriveStatusInfo StatusInfo { get; set; }
        [DataMember]
        public bool SupportsDiskQuotas { get; set; }

        [DataMember]
        public bool SupportsFileBasedCompression { get; set; }

        [DataMember]
        public bool VolumeDirty { get; set; }

        [DataMember]
        public string VolumeName { get; set; }

        [DataMember]
        public string VolumeSerialNumber { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// These defaults are skipped when the serializer creates the object, so a received
        /// instance holds only what was sent.
        /// </summary>
        public LogicalDiskInfo()
        {
            Availability = DeviceAvailability.Unknown;
            DriveType = DriveTypes.Unknown;
            StatusInfo = DriveStatusInfo.Enabled;
            // Both support flags start true, so a collector must clear them explicitly for volumes
            // without the feature.
            SupportsDiskQuotas = true;
            SupportsFileBasedCompression = true;
        }
        #endregion
    }
}
