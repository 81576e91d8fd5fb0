/*
 * Reads system, board, processor, memory, video and disk data over WMI and turns it into text
 * fields on one SystemInfoModel, which it can also write out as CSV rows. The constructor creates
 * that model and takes the shared GlobalMembers and UserSettings from App.
 * InitializeBuildComponents then creates the providers from the current management scope and OS
 * version, and it has to finish before ProcessData, which refreshes the providers and fills the
 * model. BuildExportCSV only reads the model, so it shows whatever the last ProcessData pass left
 * there, or the empty model from the constructor.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.SystemInfo.Controllers;
using WindowsDashboard.Modules.SystemInfo.Models;
using WindowsDashboard.Logging;
using System.Management;
using WindowsDashboard.Shell.ViewModels;
using WindowsDashboard.Modules.Base.ViewModels;
using Prisarex.Models;
using Prisarex.Models.Hardware.Memory;
using Prisarex.Models.Hardware.Processor;
using Prisarex.Models.Hardware.Video;
using Prisarex.Models.OperatingSystem;
using Prisarex.Models.SystemInformation;
using Prisarex.WMI.Hardware;
using Prisarex.WMI.Hardware.Disk;
using Prisarex.WMI.Hardware.Memory;
using Prisarex.WMI.Hardware.Processor;
using Prisarex.WMI.Hardware.Video;
using Prisarex.WMI.SystemInformation;
using Prisarex.Registry.Base;
using WindowsDashboard.Helpers;
using Prisarex.Extensions;

namespace WindowsDashboard.Modules.SystemInfo.ViewModels
{
    public class SystemInfoViewModel : ModuleViewModelBase<ISystemInfoModel>, ISystemInfoViewModel
    {
        #region Fields
        
        /// <summary>
        /// Shared application-wide state: ProcessData writes LogicalProcessorCount into it and
        /// reads PreferredMachineName from it to fetch the Windows key.
        /// </summary>
        private readonly GlobalMembers _globals;
        /// <summary>
        /// Only its MaxBeforeDecimal is read, as an argument when formatting memory sizes.
        /// </summary>
        private readonly UserSettings _userSettings;
        /// <summary>
        /// These providers stay null until InitializeBuildComponents assigns them. ProcessData
        /// refreshes five of them and passes the four disk ones to SystemInfoController.
        /// </summary>
        private IProcessorInfoProvider _processorInfoProvider;
        private ISystemInfoProvider _systemInfoProvider;
        private IBaseBoardProvider _baseBoardProvider;
        private IMemoryInfoProvider _memoryInfoProvider;
        private IVideoDriverInfoProvider _videoDriverInfoProvider;
        private IDiskDriveInfoProvider _diskDriveInfoProvider;
        private IDiskPartitionInfoProvider _diskPartitionInfoProvider;
        private ILogicalDiskInfoProvider _logicalDiskInfoProvider;
        private ILogicalDiskToPartitionInfoProvider _logicalDiskToPartitionInfoProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// Creating CurrentViewItem here means the export sees an empty model rather than null
        /// before the first data pass.
        /// </summary>
        public SystemInfoViewModel(ILoggingService loggingService, IShellViewModel dispatcher)
            : base(loggingService, dispatcher)
        {
            _globals = App.GlobalMembers;
            _userSettings = App.UserSettings;
            CurrentViewItem = new SystemInfoModel();
        }

        #endregion

        #region Methods

        public override async Task InitializeBuildComponents()
        {
            // Read once before the task starts, so all nine providers get the same scope, and the
            // two that take a version get the same version.
            var ms = CurrentManagementScope;
            var version = OperatingSystemStaticInfo.Version;

            // The providers are built on the thread pool, and the returned task completes only
            // after all nine fields are assigned.
            await Task.Run(() =>
            {
                _processorInfoProvider = new ProcessorInfoProvider(ms, version);
                _systemInfoProvider = new SystemInfoProvider(ms);
                _baseBoardProvider = new BaseBoardProvider(ms);
                _memoryInfoProvider = new MemoryInfoProvider(ms);
                _videoDriverInfoProvider = new VideoDriverInfoProvider(ms);
                _diskDriveInfoProvider = new DiskDriveInfoProvider(ms, version, -1);
                _diskPartitionInfoProvider = new DiskPartitionInfoProvider(ms, -1);
                _logicalDiskInfoProvider = new LogicalDiskInfoProvider(ms, "");
                _logicalDiskToPartitionInfoProvider = new LogicalDiskToPartitionInfoProvider(ms);
            });
        }

        public override void UpdateUI() { }

        /// <summary>
        /// Any failure, such as First() on an empty result or an unconnected scope, leaves earlier
        /// fields filled and later ones untouched; the catch writes it to the log.
        /// </summary>
        public override void ProcessData()
        {
            try
            {
                // Each provider is refreshed just before its Results are read. For the system,
                // board, processor and memory, only the first result is used.
                _systemInfoProvider.Refresh();
                ISystemInfo systemInfo = _systemInfoProvider.Results.First();

                _baseBoardProvider.Refresh();
                IBaseBoardInfo baseBoard = _baseBoardProvider.Results.First();

                _processorInfoProvider.Refresh();
                IProcessorInfo processor = _processorInfoProvider.Results.First();

                _memoryInfoProvider.Refresh();
                IMemoryInfo memInfo = _memoryInfoProvider.Results.First();

                _videoDriverInfoProvider.Refresh();
                IVideoDriverInfo[] videoDrivers = _videoDriverInfoProvider.Results;

                // Logical processors of the first result times its Count: for example, 8 logical
                // processors and a Count of 2 store 16 in the shared GlobalMembers.
                _globals.LogicalProcessorCount = processor.LogicalProcessors * processor.Count;

                var os = OperatingSystemStaticInfo;

                // Fields guarded by IsNullOrEmpty fall back to the literal "{Unknown}" when the
                // WMI value is null or empty.
                CurrentViewItem.Name = !string.IsNullOrEmpty(systemInfo.DnsHostName) ? systemInfo.DnsHostName : "{Unknown}";
                // There are three outcomes. With caption C, full version 10.0.19045 and service
                // pack SP1, the text is "C (10.0.19045) - SP1". With no service pack it is "C
                // (10.0.19045)". With no caption it is "{Unknown}", whatever the other values are.
                CurrentViewItem.OSVersion = !string.IsNullOrEmpty(os.Caption) ? !string.IsNullOrEmpty(os.ServicePack) ? string.Format("{0} ({1}) - {2}", os.Caption, os.FullVersion, os.ServicePack) : string.Format("{0} ({1})", os.Caption, os.FullVersion) : "{Unknown}";
                // License and key are stored exactly as the helpers return them, without the
                // "{Unknown}" fallback. The key is read for the preferred machine name rather than
                // through the management scope.
                CurrentViewItem.WindowsLicense = SystemInfoOperation.GetLicensingInfo(CurrentManagementScope);
                CurrentViewItem.WindowsKey = RegistryOperation.GetWindowsKey(_globals.PreferredMachineName);
                CurrentViewItem.Domain = !string.IsNullOrEmpty(systemInfo.Domain) ? systemInfo.Domain : "{Unknown}";
                // The numeric DomainRole is cast to Enums.DomainRole and turned into its
                // description text, which gets the usual fallback when empty.
                var domainRole = ((Enums.DomainRole)systemInfo.DomainRole).ToDescription();
                CurrentViewItem.DomainRole = !string.IsNullOrEmpty(domainRole) ? domainRole : "{Unknown}";

                var installDate = os.InstallDate;
                // ToLongDateString and ToLongTimeString follow the current culture, so the same
                // install date reads differently under other regional settings.
                CurrentViewItem.InstallDate = $"{installDate.ToLongDateString()}, {installDate.ToLongTimeString()}";

                CurrentViewItem.SystemType = !string.IsNullOrEmpty(systemInfo.SystemType) ? systemInfo.SystemType : "{Unknown}";
                CurrentViewItem.Language = !string.IsNullOrEmpty(os.Language) ? os.Language : "{Unknown}";
                // Manufacturer, model, serial number and version come from the base board result,
                // not from the system result.
                CurrentViewItem.Manufacturer = !string.IsNullOrEmpty(baseBoard.Manufacturer) ? baseBoard.Manufacturer : "{Unknown}";
                CurrentViewItem.Model = !string.IsNullOrEmpty(baseBoard.Product) ? baseBoard.Product : "{Unknown}";
                CurrentViewItem.SerialNumber = !string.IsNullOrEmpty(baseBoard.SerialNumber) ? baseBoard.SerialNumber : "{Unknown}";
                CurrentViewItem.Version = !string.IsNullOrEmpty(baseBoard.Version) ? baseBoard.Version : "{Unknown}";
                // A null Name gives null here and so "{Unknown}" below.
                string procName = processor.Name?.Trim();
                CurrentViewItem.ProcessorDesc = !string.IsNullOrEmpty(procName) ? procName : "{Unknown}";
                // These three are copied with no fallback, and Revision is converted with
                // ToString.
                CurrentViewItem.ProcessorId = processor.ProcessorId;
                CurrentViewItem.Revision = processor.Revision.ToString();
                CurrentViewItem.SocketDesignation = processor.SocketDesignation;
                // The architecture text is prefixed with "x86-", so an Architecture of "64"
                // becomes "x86-64".
                CurrentViewItem.ProcessorWidth = !string.IsNullOrEmpty(processor.Architecture) ? string.Format("x86-{0}", processor.Architecture) : "{Unknown}";
                // Cache sizes get " KB" appended with no fallback, so 256 shows as "256 KB" and 0
                // as "0 KB".
                CurrentViewItem.L2CacheSize = string.Format("{0} KB", processor.L2CacheSize);
                CurrentViewItem.L3CacheSize = string.Format("{0} KB", processor.L3CacheSize);
                string procSpeed = HardwareOperation.GetProcessorSpeed(processor.Speed);
                CurrentViewItem.ProcessorSpeed = !string.IsNullOrEmpty(procSpeed) ? procSpeed : "{Unknown}";
                var procCount = HardwareOperation.GetProcessorCount(os.Version, processor);
                CurrentViewItem.ProcessorCount = !string.IsNullOrEmpty(procCount) ? procCount : "{Unknown}";

                // The same total is formatted twice with the same remaining arguments, once in
                // megabytes and once in gigabytes, and joined as "MB value (GB value)".
                var totalMemMb = StringHelper.FormatUnitValue(memInfo.TotalMemory, Units.InMb, 1, _userSettings.MaxBeforeDecimal, true);
                var totalMemGb = StringHelper.FormatUnitValue(memInfo.TotalMemory, Units.InGb, 1, _userSettings.MaxBeforeDecimal, true);
                CurrentViewItem.TotalMemory = $"{totalMemMb} ({totalMemGb})";

                // MaximumMemory is multiplied by 1024 before the same formatting used for
                // TotalMemory, so it is treated as a count in units 1024 times larger. The long
                // literal keeps the product in 64-bit arithmetic, e.g. 16777216 becomes
                // 17179869184.
                var maxMemMb = StringHelper.FormatUnitValue((memInfo.MaximumMemory * 1024L), Units.InMb, 1, _userSettings.MaxBeforeDecimal, true);
                var maxMemGb = StringHelper.FormatUnitValue((memInfo.MaximumMemory * 1024L), Units.InGb, 1, _userSettings.MaxBeforeDecimal, true);
                CurrentViewItem.MaxMemory = $"{maxMemMb} ({maxMemGb})";

                CurrentViewItem.MemSlots = SystemInfoController.GetMemSlotViews(memInfo.Slots, memInfo.TotalSlots);

                CurrentViewItem.VideoDrivers = SystemInfoController.GetVideoDriverInformation(videoDrivers);

                // The disk views receive the four disk providers themselves rather than results
                // read here.
                CurrentViewItem.DiskDrives = SystemInfoController.GetDiskDriveViews(_diskDriveInfoProvider, _diskPartitionInfoProvider,
                                                                                    _logicalDiskInfoProvider, _logicalDiskToPartitionInfoProvider);
            }
            catch (Exception ex)
            {
                LoggingService.WriteException("Error reading the system information", ex);
            }

            // This call sits outside the try, so totals are updated even after a failed read, from
            // whatever the model then holds.
            UpdateFormattedTotals();
        }

        /// <summary>
        /// Every scalar row is a label, the delimiter and a value; with ',' as the delimiter, the
        /// first row reads "Name," followed by the stored name.
        /// </summary>
        public override void BuildExportCSV(StringBuilder sb, char delim)
        {
            var info = CurrentViewItem;

            sb.AppendLine("Name" + delim + info.Name);
            sb.AppendLine("System Type" + delim + info.SystemType);
            sb.AppendLine("Domain" + delim + info.Domain);
            sb.AppendLine("Domain Role" + delim + info.DomainRole);
            sb.AppendLine("Release" + delim + info.OSVersion);
            sb.AppendLine("Language" + delim + info.Language);
            sb.AppendLine("License Status" + delim + info.WindowsLicense);
            sb.AppendLine("Windows Key" + delim + info.WindowsKey);
            sb.AppendLine("Installation Date" + delim + info.InstallDate);
            sb.AppendLine("Manufacturer" + delim + info.Manufacturer);
            sb.AppendLine("Model" + delim + info.Model);
            sb.AppendLine("Description" + delim + info.ProcessorDesc);
            sb.AppendLine("Core Speed" + delim + info.ProcessorSpeed);
            sb.AppendLine("Count" + delim + info.ProcessorCount);
            sb.AppendLine("Width" + delim + info.ProcessorWidth);
            sb.AppendLine("Total" + delim + info.TotalMemory);
            sb.AppendLine("Max Allowed" + delim + info.MaxMemory);

            // The lists are null until a pass has filled them, which then export no rows.
            foreach (IMemorySlotModel slot in info.MemSlots ?? Enumerable.Empty<IMemorySlotModel>())
            {
                sb.AppendLine("Memory Slot" + delim + slot.Slot + delim + "Slot Label" + delim + slot.Label + delim + "Capacity" + delim + slot.Capacity
                            + delim + "Module Speed" + delim + slot.Speed);
            }

            foreach (IDiskDriveModel disk in info.DiskDrives ?? Enumerable.Empty<IDiskDriveModel>())
            {
                // Read once and reused as the first cell of the drive row and of each partition
                // row below it.
                var driveNumber = disk.DriveNumber;
                sb.AppendLine(driveNumber + delim + disk.Model + delim + "Interface" + delim + disk.InterfaceType + delim + "Serial Number" + delim
                            + disk.SerialNumber + delim + "Disk Size" + delim + disk.Size);

                foreach (IDiskPartitionModel partition in disk.Partitions)
                {
                    sb.AppendLine(driveNumber + delim + "Partition Name" + delim + partition.Name + delim + "Space Used" + delim + partition.SpaceUsed
                                + delim + "Type" + delim + partition.PartitionType + delim + "Purpose" + delim + partition.Purpose);
                }
            }

            foreach (IVideoDriverInfoModel video in info.VideoDrivers ?? Enumerable.Empty<IVideoDriverInfoModel>())
            {
                // In the MM/dd/yyyy pattern, '/' is replaced by the current culture's date
                // separator. Resolution and refresh rate read like "1920 x 1080" and "60Hz (48Hz
                // to 144Hz)".
                sb.AppendLine("Name" + delim + video.Name + delim + "Driver" + delim + $"{video.DriverVersion} ({video.DriverDate:MM/dd/yyyy})" + delim
                            + "DAC Type" + delim + video.AdapterDACType + delim + "RAM" + delim + video.AdapterRamFormatted + delim + "Resolution" + delim
                            + $"{video.CurrentHorizontalResolution} x {video.CurrentVerticalResolution}" + delim + "Refresh Rate" + delim
                            + $"{video.CurrentRefreshRate}Hz ({video.MinRefreshRate}Hz to {video.MaxRefreshRate}Hz)" + delim + "Colors" + delim
                            + $"{video.CurrentNumberOfColorsFormatted}");
            }

            // The base class appends its rows after all of this module's rows.
            base.BuildExportCSV(sb, delim);
        }

        #endregion
    }
}
