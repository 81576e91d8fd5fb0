/*
 * Reads physical disk drives from Win32_DiskDrive by mapping named WMI properties onto
 * IDiskDriveInfo through a query builder. The query can be narrowed to one drive, and the results
 * are filled once at construction.
 */
using System;
using System.Globalization;
using System.Management;
using static Prisarex.Models.Enums;
using Prisarex.Models.Hardware.Disk;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Disk
{
    /// <summary>
    /// Physical disk information
    /// </summary>
    public sealed class DiskDriveInfoProvider : WmiPullModelBase<IDiskDriveInfo, DiskDriveInfo>, IDiskDriveInfoProvider
    {
        public DiskDriveInfoProvider(ManagementScope ms, double version, int id = -1)
            : base(ms, true)
        {
            this.WmiClass = "Win32_DiskDrive";
            this.Id = id.ToString(CultureInfo.InvariantCulture);

            this.QueryBuilder = new WmiQueryBuilder<IDiskDriveInfo>(this.WmiClass, false, 0)
                    .AddProperty(p => p.Index, nameof(IDiskDriveInfo.Index))
                    .AddProperty(p => p.Availability, nameof(IDiskDriveInfo.Availability))
                    .AddProperty(p => p.DeviceId, "DeviceID")
                    .AddProperty(p => p.Size, nameof(IDiskDriveInfo.Size))
                    .AddProperty(p => p.Model, nameof(IDiskDriveInfo.Model))
                    .AddProperty(p => p.InterfaceType, nameof(IDiskDriveInfo.InterfaceType))
                    .AddProperty(p => p.MediaType, nameof(IDiskDriveInfo.MediaType));

            // SerialNumber is requested only when version is at least 6; with a version of 5.1 the
            // query leaves it out.
            if (version >= 6)
            {
                this.QueryBuilder
                    .AddProperty(p => p.SerialNumber, nameof(IDiskDriveInfo.SerialNumber));
            }

            // The default id of -1 means every drive. Any other id, say 2, adds the clause
            // Index=2.
            if (!this.Id.Equals("-1"))
            {
                this.QueryBuilder.AddClause($"Index=" + this.Id);
            }
            // Runs only after every property and clause is in place.
            this.Update();
        }
    }
}
