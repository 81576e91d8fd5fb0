using Prisarex.Models.Base;

namespace Prisarex.Models.InstalledApps
{
    /// <summary>
    /// Contract for one update applied to a product.
    /// </summary>
    public interface IProductUpdate : IRegistryItem
    {
        string InstallDate { get; set; }
        string MoreInfoUrl { get; set; }
        /// <summary>
        /// Raw state number.
        /// </summary>
        int State { get; set; }
        bool IsUac { get; set; }
    }
}
