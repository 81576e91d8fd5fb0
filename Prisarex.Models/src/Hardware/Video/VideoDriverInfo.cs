/*
 * Describes one video adapter and its driver as a data contract: the current and supported display
 * mode, adapter memory and driver identity. Every member is optional and none sets an Order, so
 * elements are written in alphabetical name order. Numeric mode values are plain longs with no
 * range checks.
 */
using System;
using System.Runtime.Serialization;
using Prisarex.Models.Base;

namespace Prisarex.Models.Hardware.Video
{
    [DataContract(Name = ContractNamespaces.VideoModel + nameof(VideoDriverInfo))]
    public class VideoDriverInfo : IVideoDriverInfo
    {
        [DataMember(IsRequired = false)]
        public string AdapterDacType { get; set; }

        [DataMember(IsRequired = false)]
        public long AdapterRam { get; set; }

        [DataMember(IsRequired = false)]
        public long CurrentBitsPerPixel { get; set; }

        [DataMember(IsRequired = false)]
        public long CurrentHorizontalResolution { get; set; }

        [DataMember(IsRequired = false)]
        public long CurrentNumberOfColors { get; set; }

        [DataMember(IsRequired = false)]
        public long CurrentRefreshRate { get; set; }

        /// <summary>
        /// An enum member, so an absent element yields the enum's zero value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Enums.CurrentScanMode CurrentScanMode { get; set; }

        [DataMember(IsRequired = false)]
        public long CurrentVerticalResolution { get; set; }

        [DataMember(IsRequired = false)]
        public string DeviceId { get; set; }

        /// <summary>
        /// DateTime is a value type, so an absent driver date reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime DriverDate { get; set; }

        [DataMember(IsRequired = false)]
        public string DriverVersion { get; set; }

        [DataMember(IsRequired = false)]
        public string InfFilename { get; set; }

        [DataMember(IsRequired = false)]
        public string InfSection { get; set; }

        /// <summary>
        /// Held as one string rather than an array, so any separators inside it are kept as given.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string InstalledDisplayDrivers { get; set; }

        [DataMember(IsRequired = false)]
        public long MaxRefreshRate { get; set; }

        [DataMember(IsRequired = false)]
        public long MinRefreshRate { get; set; }

        [DataMember(IsRequired = false)]
        public string Name { get; set; }
    }
}
