/*
 * Holds operating-system facts that do not change during a session as a data contract: caption,
 * version, language, install and boot times and memory totals. Orders are sparse, from 1 to 60,
 * and InstallDate has none. DataContractSerializer therefore writes InstallDate first and the rest
 * by ascending Order.
 */
using System;
using System.Runtime.Serialization;

namespace Prisarex.Models.OperatingSystem
{
    [DataContract(Name = ContractNamespaces.OperatingSystemModel + nameof(OperatingSystemStaticInfo))]
    public class OperatingSystemStaticInfo : IOperatingSystemStaticInfo
    {
        public OperatingSystemStaticInfo()
        {
            // A serializer that skips constructors leaves Architecture null, not 32-bit, when the
            // element is missing.
            Architecture = "32-bit";
        }

        [DataMember(IsRequired = false, Order = 1)]
        public string Architecture { get; set; }
        
        [DataMember(IsRequired = false, Order = 2)]
        public string Caption { get; set; }

        [DataMember(IsRequired = false)]
        public DateTime InstallDate { get; set; }

        [DataMember(IsRequired = false, Order = 10)]
        public DateTime LastBootTime { get; set; }

        [DataMember(IsRequired = false, Order = 37)]
        public long TotalVirtualMemory { get; set; }
        
        [DataMember(IsRequired = false, Order = 38)]
        public long TotalPhysicalMemory { get; set; }

        /// <summary>
        /// Version is a double, while FullVersion keeps the complete string. The two are set
        /// independently.
        /// </summary>
        [DataMember(IsRequired = false, Order = 40)]
        public double Version { get; set; }

        [DataMember(IsRequired = false, Order = 41)]
        public string FullVersion { get; set; }

        [DataMember(IsRequired = false, Order = 42)]
        public string ServicePack { get; set; }

        /// <summary>
        /// LanguageValue and Language are separate members, and nothing here keeps the number and
        /// the text in step.
        /// </summary>
        [DataMember(IsRequired = false, Order = 4)]
        public int LanguageValue { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public string Language { get; set; }

        [DataMember(IsRequired = false, Order = 60)]
        public long MaxProcessMemorySize { get; set; }
    }
}
