using Prisarex.Models.Base;

namespace Prisarex.Models.InstalledApps
{
    /// <summary>
    /// Contract for an installed application read from the registry.
    /// </summary>
    public interface IInstalledApplicationInfo : IRegistryItem
    {
        string Comments { get; set; }
        string Contact { get; set; }
        string DisplayVersion { get; set; }
        /// <summary>
        /// String values are kept as raw text and not parsed.
        /// </summary>
        string EstimatedSize { get; set; }
        string HelpLink { get; set; }
        string HelpTelephone { get; set; }
        string InstallDate { get; set; }
        string InstallLocation { get; set; }
        /// <summary>
        /// Numeric size of the install location, separate from the EstimatedSize text.
        /// </summary>
        long InstallLocationSize { get; set; }
        string InstallSource { get; set; }
        string Language { get; set; }
        string ModifyPath { get; set; }
        bool NoModify { get; set; }
        bool NoRepair { get; set; }
        bool NoRemove { get; set; }
        string Publisher { get; set; }
        string UninstallString { get; set; }
        string URLInfoAbout { get; set; }
        string URLUpdateInfo { get; set; }
        /// <summary>
        /// Updates applied to this product; may be null or empty.
        /// </summary>
        IProductUpdate[] Patches { get; set; }
    }
}
