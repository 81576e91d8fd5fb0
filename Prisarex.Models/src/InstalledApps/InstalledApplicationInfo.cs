/*
 * Describes one installed application as a data contract. It extends the registry item base with
 * uninstall, support and size details and the updates applied to the application. Every member is
 * optional. Most are strings, so values such as the estimated size and install date stay in the
 * text form they were given and are not parsed here.
 */
using System.Runtime.Serialization;
using Prisarex.Models.Base;

namespace Prisarex.Models.InstalledApps
{
    [DataContract(Name = ContractNamespaces.InstalledAppsModel + nameof(InstalledApplicationInfo))]
    public class InstalledApplicationInfo : RegistryItem, IInstalledApplicationInfo
    {
        [DataMember(IsRequired = false)]
        public string Comments { get; set; }

        [DataMember(IsRequired = false)]
        public string Contact { get; set; }

        [DataMember(IsRequired = false)]
        public string DisplayVersion { get; set; }

        [DataMember(IsRequired = false)]
        public string EstimatedSize { get; set; }

        [DataMember(IsRequired = false)]
        public string HelpLink { get; set; }

        [DataMember(IsRequired = false)]
        public string HelpTelephone { get; set; }

        [DataMember(IsRequired = false)]
        public string InstallDate { get; set; }

        [DataMember(IsRequired = false)]
        public string InstallLocation { get; set; }

        /// <summary>
        /// Unlike EstimatedSize, this size is numeric. The two are set independently.
        /// </summary>
        [DataMember(IsRequired = false)]
        public long InstallLocationSize { get; set; }

        [DataMember(IsRequired = false)]
        public string InstallSource { get; set; }

        [DataMember(IsRequired = false)]
        public string Language { get; set; }

        [DataMember(IsRequired = false)]
        public string ModifyPath { get; set; }
        
        /// <summary>
        /// The three No flags are false whenever their elements are absent.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool NoModify { get; set; }

        [DataMember(IsRequired = false)]
        public bool NoRepair { get; set; }

        [DataMember(IsRequired = false)]
        public bool NoRemove { get; set; }

        [DataMember(IsRequired = false)]
        public string Publisher { get; set; }

        [DataMember(IsRequired = false)]
        public string UninstallString { get; set; }

        [DataMember(IsRequired = false)]
        public string URLInfoAbout { get; set; }
        
        [DataMember(IsRequired = false)]
        public string URLUpdateInfo { get; set; }

        /// <summary>
        /// With DataContractSerializer, entries typed by an interface can only be written or read
        /// when their concrete type is supplied as a known type. The array stays null when absent.
        /// </summary>
        [DataMember(IsRequired = false)]
        public IProductUpdate[] Patches { get; set; }
    }
}
