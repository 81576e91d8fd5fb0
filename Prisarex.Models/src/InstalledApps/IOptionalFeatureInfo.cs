namespace Prisarex.Models.InstalledApps
{
    /// <summary>
    /// Contract for an optional feature.
    /// </summary>
    public interface IOptionalFeatureInfo
    {
        string Name { get; set; }
        string PackageName { get; set; }
        /// <summary>
        /// Raw install state number.
        /// </summary>
        int InstallState { get; set; }
    }
}
