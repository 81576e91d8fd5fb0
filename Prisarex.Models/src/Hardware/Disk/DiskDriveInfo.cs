using System.Collections.Generic;
using System.Runtime.Serialization;
using Prisarex.Models.Hardware.Disk;

using static Prisarex.Models.Enums;

namespace Prisarex.Models.Hardware.Disk
{
    /// <summary>
    /// Serialized data contract for one physical disk drive. Only members marked DataMember cross
    /// the wire; an unmarked property is silently dropped.
    /// </summary>
    [DataContract]
    public class DiskDriveInfo : IDiskDriveInfo
    {
        #region Properties
        [DataMember]
        public int Index { get; set; }

        [DataMember]
        public string DeviceId { get; set; }

        [DataMember]
        public DeviceAvailability Availability { get; set; }

        [DataMember]
        public int ConfigManagerErrorCode { get; set; }

        [DataMember]
        public long Size { get; set; }

        [DataMember]
        public DriveStatusInfo StatusInfo { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public int ScsiBus { get; set; }

        [DataMember]
        public int ScsiLogicalUnit { get; set; }

        [DataMember]
        public int ScsiPort { get; set; }

        [DataMember]
        public int ScsiTargetId { get; set; }

        [DataMember]
        public string Model { get; set; }

        [DataMember]
        public string InterfaceType { get; set; }

        [DataMember]
        public string MediaType { get; set; }

        [DataMember]
        public long TotalCylinders { get; set; }

        [DataMember]
        public int TotalHeads { get; set; }

        [DataMember]
        public int SectorsPerTrack { get; set; }

        [DataMember]
        public long TotalSectors { get; set; }

        [DataMember]
        public long TotalTracks { get; set; }

        [DataMember]
        public int TracksPerCylinder { get; set; }

        /// <summary>
        /// Declared as an interface list, so the serializer needs the concrete partition type
        /// registered as known, or deserialization fails.
        /// </summary>
        [DataMember]
        public IList<IDiskPartitionInfo> Partitions { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// The serializer does not run constructors on deserialization, so these defaults apply
        /// only to objects built in code.
        /// </summary>
        public DiskDriveInfo()
        {
            // Availability starts Unknown until a collector sets it.
            Availability = DeviceAvailability.Unknown;
            StatusInfo = DriveStatusInfo.Enabled;
        }
        #endregion
    }
}
