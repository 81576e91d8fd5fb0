using System.Runtime.Serialization;
using Prisarex.Models.Hardware.Disk;

using static Prisarex.Models.Enums;

namespace Prisarex.Models.Hardware.Disk
{
    /// <summary>
    /// Pairs a partition DeviceId with the logical drive mounted on it.
    /// </summary>
    [DataContract]
    public class LogicalDiskToPartitionInfo : ILogicalDiskToPartitionInfo
    {
        #region Properties
        [DataMember]
        public string DeviceId { get; set; }

        [DataMember]
        public string Drive { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Parameterless constructor kept so the type can be created without arguments.
        /// </summary>
        public LogicalDiskToPartitionInfo()
        {
            
        }
        #endregion
    }
}
