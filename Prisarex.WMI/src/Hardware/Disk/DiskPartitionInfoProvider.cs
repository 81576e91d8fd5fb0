/*
 * Reads disk partitions from Win32_DiskPartition through a query builder that maps each WMI
 * property onto IDiskPartitionInfo, and fills the results once when constructed.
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
    /// Physical partition information
    /// </summary>
    public sealed class DiskPartitionInfoProvider : WmiPullModelBase<IDiskPartitionInfo, DiskPartitionInfo>, IDiskPartitionInfoProvider
    {
        public DiskPartitionInfoProvider(ManagementScope ms, int id = -1)
            : base(ms, true)
        {
            this.WmiClass = "Win32_DiskPartition";
            // The id is formatted with the invariant culture, so the text that later goes into the
            // WQL clause is a plain integer.
            this.Id = id.ToString(CultureInfo.InvariantCulture);

            this.QueryBuilder = new WmiQueryBuilder<IDiskPartitionInfo>(this.WmiClass, false, 0)
                    .AddProperty(p => p.Bootable, nameof(IDiskPartitionInfo.Bootable))
                    .AddProperty(p => p.Description, nameof(IDiskPartitionInfo.Description))
                    .AddProperty(p => p.DeviceId, "DeviceID")
                    .AddProperty(p => p.DiskIndex, nameof(IDiskPartitionInfo.DiskIndex))
                    .AddProperty(p => p.PrimaryPartition, nameof(IDiskPartitionInfo.PrimaryPartition))
                    .AddProperty(p => p.Size, nameof(IDiskPartitionInfo.Size))
                    .AddProperty(p => p.StartingOffset, nameof(IDiskPartitionInfo.StartingOffset))
                    .AddProperty(p => p.Type, nameof(IDiskPartitionInfo.Type));

            // Here the id selects a disk, not a partition. An id of 1 adds DiskIndex=1 and so
            // keeps every partition on that disk, while -1 keeps all partitions.
            if (!this.Id.Equals("-1"))
            {
                this.QueryBuilder.AddClause($"DiskIndex=" + this.Id);
            }
            // Called once the builder holds every property and any filter.
            this.Update();
        }
    }
}
