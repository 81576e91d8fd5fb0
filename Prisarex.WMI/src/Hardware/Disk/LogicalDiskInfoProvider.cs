/*
 * Reads logical disks from Win32_LogicalDisk, mapping each selected WMI property onto
 * ILogicalDiskInfo. It can be limited to a single drive by its device identifier.
 */
using System;
using System.Management;
using static Prisarex.Models.Enums;
using Prisarex.Models.Hardware.Disk;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Disk
{
    /// <summary>
    /// Logical disk information
    /// </summary>
    public sealed class LogicalDiskInfoProvider : WmiPullModelBase<ILogicalDiskInfo, LogicalDiskInfo>, ILogicalDiskInfoProvider
    {
        public LogicalDiskInfoProvider(ManagementScope ms, string name = "")
            : base(ms, true)
        {
            this.WmiClass = "Win32_LogicalDisk";
            this.Id = name;

            this.QueryBuilder = new WmiQueryBuilder<ILogicalDiskInfo>(this.WmiClass, false, 0)
                    .AddProperty(dd => dd.DeviceId, "DeviceID")
                    .AddProperty(dd => dd.Availability, nameof(ILogicalDiskInfo.Availability))
                    .AddProperty(dd => dd.Size, nameof(ILogicalDiskInfo.Size))
                    .AddProperty(dd => dd.StatusInfo, nameof(ILogicalDiskInfo.StatusInfo))
                    .AddProperty(dd => dd.DriveType, nameof(ILogicalDiskInfo.DriveType))
                    .AddProperty(dd => dd.Description, nameof(ILogicalDiskInfo.Description))
                    .AddProperty(dd => dd.FileSystem, nameof(ILogicalDiskInfo.FileSystem))
                    .AddProperty(dd => dd.FreeSpace, nameof(ILogicalDiskInfo.FreeSpace))
                    .AddProperty(dd => dd.Name, nameof(ILogicalDiskInfo.Name))
                    .AddProperty(dd => dd.VolumeName, nameof(ILogicalDiskInfo.VolumeName));

            // A null or empty name, the default, leaves the query unfiltered.
            if (!String.IsNullOrEmpty(this.Id))
            {
                // Backslashes are doubled first and single quotes escaped second, so the name
                // stays one quoted WQL string. The order matters: escaping quotes first would get
                // their new backslashes doubled too. A name of C: gives DeviceID='C:'.
                var deviceId = this.Id.Replace("\\", "\\\\").Replace("'", "\\'");
                this.QueryBuilder.AddClause($"DeviceID='{deviceId}'");
            }
            this.Update();
        }
    }
}
