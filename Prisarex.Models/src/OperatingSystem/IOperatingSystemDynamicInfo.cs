namespace Prisarex.Models.OperatingSystem
{
    /// <summary>
    /// Contract for operating system values that change between samples.
    /// </summary>
    public interface IOperatingSystemDynamicInfo
    {
        long FreePhysicalMemory { get; set; }
        long FreeSpaceInPagingFiles { get; set; }
        long FreeVirtualMemory { get; set; }
        long SizeStoredInPagingFiles { get; set; }

        /// <summary>
        /// Process count at sample time.
        /// </summary>
        int NumberOfProcesses { get; set; }
    }
}
