/*
 * Records one optional feature's name, package name and integer install state as a data contract
 * with all members optional. This type gives no meaning to the state values.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.InstalledApps
{
    [DataContract(Name = ContractNamespaces.InstalledAppsModel + nameof(OptionalFeatureInfo))]
    public class OptionalFeatureInfo : IOptionalFeatureInfo
    {
        [DataMember(IsRequired = false)]
        public string Name { get; set; }
        [DataMember(IsRequired = false)]
        public string PackageName { get; set; }
        [DataMember(IsRequired = false)]
        public int InstallState { get; set; }
    }
}
