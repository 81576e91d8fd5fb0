using System.Linq.Expressions;
using System.Management;
using static Prisarex.Models.Enums;
using Prisarex.Models.Hardware.Video;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Video
{
    /// <summary>
    /// Video Driver Info Provider
    /// </summary>
    public sealed class VideoDriverInfoProvider : WmiPullModelBase<IVideoDriverInfo, VideoDriverInfo>, IVideoDriverInfoProvider
    {
        /// <summary>
        /// Concrete ctor for standard desktop-query only
        /// </summary>
        /// <param name="ms"></param>
        public VideoDriverInfoProvider(ManagementScope ms) : base(ms, true)
        {
            // set class and property type
            WmiClass = "Win32_VideoController";

            // update query with default parameters based upon result type
            QueryBuilder = new WmiQueryBuilder<IVideoDriverInfo>(WmiClass)
                .AddProperty(a => a.AdapterDacType, "AdapterDACType")
                .AddProperty(a => a.AdapterRam, "AdapterRAM")
                .AddProperty(a => a.CurrentBitsPerPixel, "CurrentBitsPerPixel")
                .AddProperty(a => a.CurrentHorizontalResolution, "CurrentHorizontalResolution")
                .AddProperty(a => a.CurrentNumberOfColors, "CurrentNumberOfColors")
                .AddProperty(a => a.CurrentRefreshRate, "CurrentRefreshRate")
                .AddProperty(a => a.CurrentScanMode, "CurrentScanMode")
                .AddProperty(a => a.CurrentVerticalResolution, "CurrentVerticalResolution")
                .AddProperty(a => a.DeviceId, "DeviceID")
                .AddProperty(a => a.DriverDate, "DriverDate")
                .AddProperty(a => a.DriverVersion, "DriverVersion")
                .AddProperty(a => a.InfFilename, "InfFilename")
                .AddProperty(a => a.InfSection, "InfSection")
                .AddProperty(a => a.InstalledDisplayDrivers, "InstalledDisplayDrivers")
                .AddProperty(a => a.MaxRefreshRate, "MaxRefreshRate")
                .AddProperty(a => a.MinRefreshRate, "MinRefreshRate")
                .AddProperty(a => a.Name, "Name");

            // update
            Update();
        }
    }
}
