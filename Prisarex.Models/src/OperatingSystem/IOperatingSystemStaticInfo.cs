using System;

namespace Prisarex.Models.OperatingSystem
{
    /// <summary>
    /// Contract for operating system values that stay fixed between boots.
    /// </summary>
    public interface IOperatingSystemStaticInfo
    {
        string Architecture { get; set; }
        string Caption { get; set; }
        DateTime InstallDate { get; set; }
        DateTime LastBootTime { get; set; }
        long TotalVirtualMemory { get; set; }
        long TotalPhysicalMemory { get; set; }
        /// <summary>
        /// Version is a double for numeric comparison; FullVersion keeps the whole string.
        /// </summary>
        double Version { get; set; }
        string FullVersion { get; set; }
        string ServicePack { get; set; }
        /// <summary>
        /// Numeric language code, paired with the Language text.
        /// </summary>
        int LanguageValue { get; set; }
        string Language { get; set; }
        long MaxProcessMemorySize { get; set; }
    }
}
