/*
 * Turns hardware data from Prisarex providers and info objects into view models for the system
 * information screens: memory slots, physical disks with their partitions, and video drivers.
 * GetDiskDriveViews first calls GetAllDisks, which refreshes four providers and links each
 * partition to its drive and, where a link exists, to its logical disk. GetDiskDriveViews then
 * formats sizes, usage and labels. GetMemSlotViews places slots by the number at the end of their
 * tag and fills unused positions with blank models. All three builders return new collections and
 * keep no state between calls.
 */
using System;
using System.Linq;
using Prisarex.Models.Hardware.Disk;
using Prisarex.WMI.Hardware.Disk;
using WindowsDashboard.Modules.SystemInfo.Models;

namespace WindowsDashboard.Modules.SystemInfo.Controllers
{
    public static class SystemInfoController
    {
        /// <summary>
        /// Returns exactly totalSlots entries, one per slot position, so a view can show empty
        /// sockets as well as populated ones.
        /// </summary>
        public static System.Collections.Generic.IList<IMemorySlotModel> GetMemSlotViews(System.Collections.Generic.IList<Prisarex.Models.Hardware.Memory.IMemorySlotInfo> slots, int totalSlots)
        {
            var newMemSlots = new IMemorySlotModel[totalSlots];

            foreach (var slot in slots)
            {
                // The slot number is the last space-separated token of Tag, so a tag ending in "
                // 3" gives 3. Convert.ToInt32 throws if that token is not an integer. The number
                // also serves as the zero-based array index.
                var slotArray = slot.Tag.Split(' ');
                var slotNumber = Convert.ToInt32(slotArray[slotArray.Length - 1].Trim());
                // Slot is shown zero-padded to two digits, so 3 becomes "03". Speed appends " MHz"
                // to the configured clock speed.
                var memSlot = new MemorySlotModel
                {
                    BankLabel = slot.BankLabel,
                    Capacity = Helpers.StringHelper.FormatUnitValue(slot.Capacity, Base.Models.Units.InMb, 1, App.UserSettings.MaxBeforeDecimal, true),
                    ConfiguredVoltage = slot.ConfiguredVoltage,
                    Label = slot.DeviceLocator,
                    Manufacturer = slot.Manufacturer,
                    PartNumber = slot.PartNumber,
                    Slot = slotNumber.ToString(System.Globalization.CultureInfo.InvariantCulture).PadLeft(2, '0'),
                    Speed = string.Format("{0} MHz", slot.ConfiguredClockSpeed)
                };
                // Two slots with the same number leave only the later one in the array.
                newMemSlots[slotNumber] = memSlot;
            }

            // Positions that no slot claimed become new MemorySlotModel instances whose Slot is
            // not assigned here. MemorySlotDataTemplateSelector picks its empty template for any
            // slot whose Slot is null or empty.
            return newMemSlots
                .Select(t => t ?? new MemorySlotModel())
                .ToArray();
        }

        /// <summary>
        /// Builds one DiskDriveModel per drive returned by GetAllDisks, each holding one
        /// DiskPartitionModel per partition. A partition without a logical disk is labelled as
        /// system space instead of a named volume.
        /// </summary>
        public static System.Collections.Generic.IList<IDiskDriveModel> GetDiskDriveViews(IDiskDriveInfoProvider diskDriveInfoProvider, IDiskPartitionInfoProvider diskPartitionInfoProvider, ILogicalDiskInfoProvider logicalDiskInfoProvider, ILogicalDiskToPartitionInfoProvider logicalDiskToPartitionInfoProvider)
        {
            var diskDrives = new System.Collections.Generic.List<IDiskDriveModel>();
            var drives = GetAllDisks(diskDriveInfoProvider, diskPartitionInfoProvider, logicalDiskInfoProvider, logicalDiskToPartitionInfoProvider);
            foreach (var drive in drives)
            {
                // A failure before the drive is added drops that drive silently. The drive is
                // added before its partitions are read, so a failure while enumerating partitions
                // keeps the drive with whatever partitions were already added.
                try
                {
                    var physicalDrive = new DiskDriveModel
                    {
                        DriveNumber = string.Format("Drive #{0}:", drive.Index),
                        Availability = Helpers.StringHelper.ConvertPascalCaseToSentence(drive.Availability.ToString()),
                        InterfaceType = drive.InterfaceType,
                        MediaType = drive.MediaType,
                        Model = drive.Model,
                        SerialNumber = !string.IsNullOrEmpty(drive.SerialNumber) ?
                            Helpers.StringHelper.RemoveExcessSpaces(drive.SerialNumber) :
                            "{Unavailable}",
                        Size = Helpers.StringHelper.FormatUnitValue(drive.Size, Base.Models.Units.InGb, 1, 1000 * 1000 * 1000, true)
                    };
                    diskDrives.Add(physicalDrive);
                    physicalDrive.Partitions = new System.Collections.Generic.List<IDiskPartitionModel>();
                    foreach (var part in drive.Partitions)
                    {
                        // Each partition has its own catch, so a bad partition is skipped without
                        // losing the rest of the drive.
                        try
                        {
	                        var dto = new DiskPartitionModel();

	                        var logicalDisk = part.AssociatedLogicalDisk;
	                        dto.PartitionType = part.Type;
	                        dto.IsBootable = part.Bootable;

	                        var purpose = part.Bootable ? "Boot partition" : "";
	                        // Name stays "System Reserved" unless a linked logical disk reports a
	                        // non-empty Name.
	                        var name = "System Reserved";

	                        if (logicalDisk != null)
	                        {
		                        dto.FreeSpace = Helpers.StringHelper.FormatUnitValue(logicalDisk.FreeSpace, Base.Models.Units.InGb, 1, 1000 * 1000 * 1000, true);
		                        dto.Size = Helpers.StringHelper.FormatUnitValue(logicalDisk.Size, Base.Models.Units.InGb, 1, 1000 * 1000 * 1000, true);
		                        // Usage comes from the logical disk. With a Size of
		                        // 500,000,000,000 and a FreeSpace of 200,000,000,000, the result
		                        // is 60.
		                        dto.PercentUsed = 100d * (logicalDisk.Size - logicalDisk.FreeSpace) / logicalDisk.Size;

		                        // The used amount applies that percentage to the partition's own
		                        // size rather than the volume size, so the first figure in
		                        // SpaceUsed can differ from the volume's used bytes.
		                        var used = (part.Size) * (dto.PercentUsed / 100);
		                        dto.SpaceUsed = string.Format("{0} / ", Helpers.StringHelper.FormatUnitValue(used, Base.Models.Units.InGb, 1, 1000 * 1000 * 1000, true)) +
		                                        string.Format("{0} ({1:0.##}%)", dto.Size, dto.PercentUsed);

		                        // Purpose parts are joined with ", " only when something comes
		                        // before them. For example, a bootable NTFS primary partition ends
		                        // up as "Boot partition, NTFS partition, Primary Partition".
		                        if (!string.IsNullOrEmpty(logicalDisk.FileSystem))
		                        {
			                        if (!string.IsNullOrEmpty(purpose)) purpose += ", ";

			                        purpose += string.Format("{0} partition", logicalDisk.FileSystem);
		                        }

		                        if (!string.IsNullOrEmpty(logicalDisk.Name))
		                        {
			                        name = logicalDisk.Name;
			                        // A volume label is appended in braces, so "C:" with the label
			                        // "Data" becomes "C: {Data}".
			                        if (!string.IsNullOrEmpty(logicalDisk.VolumeName)) name += " {" + logicalDisk.VolumeName + "}";
		                        }

		                        dto.DriveType = Enums.DriveTypes.Disk;
	                        }
	                        else
	                        {
		                        // Without a logical disk, the partition counts as fully used
		                        // system space: free space is zero, size is formatted in MB, and
		                        // usage is fixed at 100. A bootable primary partition here gets
		                        // the purpose "Boot partition, System, Primary Partition".
		                        dto.FreeSpace = Helpers.StringHelper.FormatUnitValue(0L, Base.Models.Units.InMb, 1, 1000 * 1000 * 1000, true);
		                        dto.Size = Helpers.StringHelper.FormatUnitValue(part.Size, Base.Models.Units.InMb, 1, 1000 * 1000 * 1000, true);
                                dto.PercentUsed = 100;

		                        var used = (part.Size) * (dto.PercentUsed / 100);
		                        dto.SpaceUsed = string.Format("{0} / ", Helpers.StringHelper.FormatUnitValue(used, Base.Models.Units.InMb, 1, 1000 * 1000 * 1000, true)) +
		                                        string.Format("{0} ({1}%)", dto.Size, dto.PercentUsed);

		                        if(!string.IsNullOrEmpty(purpose)) purpose += ", ";

		                        purpose += "System";

		                        dto.DriveType = Enums.DriveTypes.System;
	                        }

	                        if (!string.IsNullOrEmpty(purpose)) purpose += ", ";

	                        // Any partition whose PrimaryPartition flag is false is labelled
	                        // Extended.
	                        var primary = part.PrimaryPartition ? "Primary" : "Extended";
	                        purpose += string.Format("{0} Partition", primary);

	                        dto.Purpose = purpose;
	                        dto.Name = name;
                            physicalDrive.Partitions.Add(dto);
                        }
                        catch (Exception)
                        {
                            // ignored
                        }
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            return diskDrives;
        }

        /// <summary>
        /// Returns the drive objects from diskDriveProvider after setting each drive's Partitions
        /// and each linked partition's AssociatedLogicalDisk, so the provider results are changed
        /// in place.
        /// </summary>
        public static System.Collections.Generic.IList<IDiskDriveInfo> GetAllDisks(IDiskDriveInfoProvider diskDriveProvider, IDiskPartitionInfoProvider diskPartitionProvider, ILogicalDiskInfoProvider logicalDiskProvider, ILogicalDiskToPartitionInfoProvider logicalDiskToPartitionProvider)
        {
            // Each provider is refreshed right before its Results are read, and the matching below
            // needs all four result sets together.
            diskDriveProvider.Refresh();
            var drives = diskDriveProvider.Results;
            diskPartitionProvider.Refresh();
            var partitions = diskPartitionProvider.Results;
            logicalDiskProvider.Refresh();
            var logicalDisks = logicalDiskProvider.Results;
            logicalDiskToPartitionProvider.Refresh();
            var pairs = logicalDiskToPartitionProvider.Results;

            foreach (var drive in drives)
            {
                // The partition array is taken before the logical-disk links are set. It holds the
                // same partition objects the inner loop updates, so the links still show through
                // drive.Partitions.
                var curPartitions = partitions.Where(p => p.DiskIndex == drive.Index).ToArray();
                foreach (var part in partitions.Where(p => p.DiskIndex == drive.Index))
                {
                    // The link table maps a partition DeviceId to a logical disk id in Drive. Only
                    // the first matching entry is used, and a partition with no entry is left
                    // without an assignment here.
                    var pair = Array.Find(pairs, p => p.DeviceId.Equals(part.DeviceId));
                    var logicalDiskId = pair?.Drive ?? "";

                    if (!string.IsNullOrEmpty(logicalDiskId))
                    {
						part.AssociatedLogicalDisk = Array.Find(logicalDisks, p => p.DeviceId.Equals(logicalDiskId));
                    }
                }

                drive.Partitions = curPartitions;
            }

            return drives;
        }

        /// <summary>
        /// Copies each video driver record into a VideoDriverInfoModel. Setting AdapterRam,
        /// CurrentNumberOfColors and CurrentScanMode also fills their formatted companion
        /// properties. Carriage returns and line feeds are removed from DeviceId.
        /// </summary>
        public static System.Collections.Generic.IList<IVideoDriverInfoModel> GetVideoDriverInformation(System.Collections.Generic.IList<Prisarex.Models.Hardware.Video.IVideoDriverInfo> driverInfos)
        {
            return driverInfos.Select(info => new VideoDriverInfoModel
            {
                AdapterDACType = info.AdapterDacType,
                AdapterRam = info.AdapterRam,
                CurrentBitsPerPixel = info.CurrentBitsPerPixel,
                CurrentHorizontalResolution = info.CurrentHorizontalResolution,
                CurrentNumberOfColors = info.CurrentNumberOfColors,
                CurrentRefreshRate = info.CurrentRefreshRate,
                CurrentScanMode = info.CurrentScanMode,
                CurrentVerticalResolution = info.CurrentVerticalResolution,
                DeviceID = info.DeviceId.Replace("\r", "").Replace("\n", ""),
                DriverDate = info.DriverDate,
                DriverVersion = info.DriverVersion,
                InfFilename = info.InfFilename,
                InfSection = info.InfSection,
                InstalledDisplayDrivers = info.InstalledDisplayDrivers,
                
                MaxRefreshRate = info.MaxRefreshRate,
                MinRefreshRate = info.MinRefreshRate,

                Name = info.Name,
            })
                .Cast<IVideoDriverInfoModel>()
                .ToArray();
        }
    }
}
