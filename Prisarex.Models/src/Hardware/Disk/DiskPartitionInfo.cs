using System.Runtime.Serialization;
using Prisarex.Models.Hardware.Disk;

namespace Prisarex.Models.Hardware.Disk
{
    /// <summary>
    /// Serialized data contract for one partition on a disk drive.
    /// </summary>
    [DataContract]
    public class DiskPartitionInfo : IDiskPartitionInfo
    {
        #region Properties
        [DataMember]
        public long BlockSize { get; set; }

        [DataMember]
        public bool Bootable { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string DeviceId { get; set; }

        /// <summary>
        /// Links this partition back to the drive whose Index has the same value.
        /// </summary>
        [DataMember]
        public int DiskIndex { get; set; }

        [DataMember]
        public int Index { get; set; }

        [DataMember]
        public bool PrimaryPartition { get; set; }

        [DataMember]
        public long Size { get; set; }

        [DataMember]
        public long StartingOffset { get; set; }

        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// Interface-typed member, so the concrete logical disk type must be known to the
        /// serializer.
        /// </summary>
        [DataMember]
        public ILogicalDiskInfo AssociatedLogicalDisk { get; set; }
        #endregion

        #region Constructor
        public DiskPartitionInfo()
        {
            // New partitions count as primary unless a collector clears this.
            PrimaryPartition = true;
        }
        #endregion
    }
}
