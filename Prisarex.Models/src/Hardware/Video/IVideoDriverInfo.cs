using System;

using static Prisarex.Models.Enums;

namespace Prisarex.Models.Hardware.Video
{
    /// <summary>
    /// Contract for a video adapter and its driver.
    /// </summary>
    public interface IVideoDriverInfo
    {
        string AdapterDacType { get; set; }
        /// <summary>
        /// AdapterRam is long so large amounts of adapter memory fit.
        /// </summary>
        long AdapterRam { get; set; }
        long CurrentBitsPerPixel { get; set; }
        long CurrentHorizontalResolution { get; set; }
        long CurrentNumberOfColors { get; set; }
        long CurrentRefreshRate { get; set; }
        CurrentScanMode CurrentScanMode { get; set; }
        long CurrentVerticalResolution { get; set; }
        string DeviceId { get; set; }
        /// <summary>
        /// DriverDate is a DateTime, while DriverVersion stays a string.
        /// </summary>
        DateTime DriverDate { get; set; }
        string DriverVersion { get; set; }
        string InfFilename { get; set; }
        string InfSection { get; set; }
        string InstalledDisplayDrivers { get; set; }
        long MaxRefreshRate { get; set; }
        long MinRefreshRate { get; set; }
        string Name { get; set; }
    }
}
