/*
 * One update applied to an installed application, built on the registry item base and carrying no
 * data-contract attributes.
 */
using Prisarex.Models.Base;

namespace Prisarex.Models.InstalledApps
{
    public class ProductUpdate : RegistryItem, IProductUpdate
    {
        public string InstallDate { get; set; }
        public string MoreInfoUrl { get; set; }
        public int State { get; set; }
        public bool IsUac { get; set; }
    }
}
