/*
 * Drives the performance page: per-processor CPU usage, commit charge, physical memory, uptime and
 * system-wide counts, plus the CPU graph layout menu and the Resource Monitor launcher.
 * InitializeBuildComponents creates the logical processor provider, which ProcessData and
 * BuildExportCSV both refresh. On each refresh ProcessData updates the models in CurrentViewItem,
 * taking the provider's last entry as the all-processor total, then calls UpdateFormattedTotals to
 * rebuild the status bar strings. Setting CurrentGraphSetting recomputes ShowAllCPUs and
 * MaxGraphsPerRow and raises CpuLayoutMenuUpdated, whose handlers can use UpdateCPULayoutMenu to
 * move the check mark.
 */
#region using

using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Controls;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Performance.Commands;
using WindowsDashboard.Modules.Performance.Models;
using WindowsDashboard.Modules.Processes.Models;
using Prisarex.Extensions.Models;
using Prisarex.Models.Events;
using Prisarex.Extensions;
using Prisarex.NativeMethods.Extensions.SystemInfo;
using WindowsDashboard.Logging;
using WindowsDashboard.Shell.ViewModels;
using WindowsDashboard.Controls.Menu.Models;
using WindowsDashboard.Helpers;
using Prisarex.WMI.Hardware.Processor;
using Prisarex.Models.Hardware.Memory;
using Prisarex.WMI.Processes;
using Prisarex.Models.Hardware.Processor;

#endregion

namespace WindowsDashboard.Modules.Performance.ViewModels
{
    public class PerformanceViewModel : ModuleViewModelBase<IPerformanceModel>, IPerformanceViewModel
    {
        
        #region Events

        /// <summary>
        /// Raised with this as sender and null arguments after every assignment of
        /// CurrentGraphSetting.
        /// </summary>
        public event EventHandler CpuLayoutMenuUpdated;

        #endregion

        #region Fields

        public const bool CanFillGraph = false;
        public const int MaxRowCompressionFactorDefault = 2;
        public const int ScrollPaddingDefault = 18;
        public const int DefaultHorizontalCellCountDefault = 78;
        public const int DefaultVerticalCellCountDefault = 12;
        public const int DefaultGraphMarginDefault = 2;
        public const int DefaultGraphGridMarginDefault = 2;

        private readonly GlobalMembers _globals;
        private readonly UserSettings _userSettings;
        /// <summary>
        /// Created in InitializeBuildComponents rather than in the constructor; it is null until
        /// then, and ProcessData and BuildExportCSV both call Refresh on it.
        /// </summary>
        private ILogicalProcessorInfoProvider _logicalProcessorInfoProvider;
        /// <summary>
        /// Guards OpenResourceMonitor against re-entry; each of its exit paths clears it again.
        /// </summary>
        private bool _resourceMonitorOpening;
        private string _cpuGraphGroupBoxHeader;
        private bool _showAllCpus;
        private int _maxGraphsPerRow;
        private PerformanceGraphSetting _currentGraphSetting;
        private string _statusBarCommitChargeText;
        private string _statusBarPhysicalMemoryText;
        private bool _showResourceMonitor;
        /// <summary>
        /// Starts at "0%" so the status bar has text before the first UpdateFormattedTotals.
        /// </summary>
        private string _statusBarCpuText = "0%";

        #endregion

        #region Public Properties

        public string CPUGraphGroupBoxHeader
        {
            get { return _cpuGraphGroupBoxHeader; }
            set { NotifyOfChange(value, ref _cpuGraphGroupBoxHeader); }
        }

        public bool ShowAllCPUs
        {
            get
            {
                return _showAllCpus;
            }
            set
            {
                NotifyOfChange(value, ref _showAllCpus);
            }
        }

        public int MaxGraphsPerRow
        {
            get
            {
                return _maxGraphsPerRow;
            }
            set
            {
                NotifyOfChange(value, ref _maxGraphsPerRow);
            }
        }
        public IObservableCollectionEx<IMenuItemModel> CpuLayoutMenuItems { get; set; }

        /// <summary>
        /// UpdateGraphProperties comes after NotifyOfChange, which gets the field by ref, so its
        /// switch reads the value just assigned; the event is raised last so handlers see the new
        /// ShowAllCPUs and MaxGraphsPerRow.
        /// </summary>
        public PerformanceGraphSetting CurrentGraphSetting {
            get { return _currentGraphSetting; }
            set {
                NotifyOfChange(value, ref _currentGraphSetting);
                UpdateGraphProperties();
                OnCpuLayoutMenuUpdated(this, null);
            }
        }
        public ObservableCollection<MenuItem> MenuSpeedMenuItems { get; set; }
        public PerformanceCommand OpenRMCommand { get; set; }
        public MenuLayoutCommand MenuLayoutCommand { get; set; }
        /// <summary>
        /// Copied once from the global processor count in the constructor and not refreshed
        /// afterwards.
        /// </summary>
        public int CpuCount { get; set; }

        public string StatusBarCPUText
        {
            get { return _statusBarCpuText; }
            set
            {
                NotifyOfChange(value, ref _statusBarCpuText);
            }
        }
        public string StatusBarCommitChargeText
        {
            get { return _statusBarCommitChargeText; }
            set
            {
                NotifyOfChange(value, ref _statusBarCommitChargeText);
            }
        }
        public string StatusBarPhysicalMemoryText
        {
            get { return _statusBarPhysicalMemoryText; }
            set
            {
                NotifyOfChange(value, ref _statusBarPhysicalMemoryText);
            }
        }
        public bool ShowResourceMonitor
        {
            get { return _showResourceMonitor; }
            set
            {
                NotifyOfChange(value, ref _showResourceMonitor);
            }
        }

        #endregion

        #region Construction

        public PerformanceViewModel(ILoggingService loggingService, IShellViewModel dispatcher)
           : base(loggingService, dispatcher)
        {
            
            // Assigned first because CpuCount, the menu items and SetResourceMonitor all read
            // _globals.
            _globals = App.GlobalMembers;
            _userSettings = App.UserSettings;

            FirstLoadWaitThreshold = 2;

            CPUGraphGroupBoxHeader = "CPU Usage History";
            ShowAllCPUs = true;
            MaxGraphsPerRow = 8;
            // The setter runs UpdateGraphProperties, and OneRow yields exactly the ShowAllCPUs and
            // MaxGraphsPerRow values set just above.
            CurrentGraphSetting = PerformanceGraphSetting.OneRow;
            CpuCount = _globals.LogicalProcessorCount;
            
            StatusBarCommitChargeText = "0";
            StatusBarPhysicalMemoryText = "0";

            // ProcessData and UpdateFormattedTotals work on CurrentViewItem, so it exists from
            // construction on.
            CurrentViewItem = new PerformanceModel();

            OpenRMCommand = new PerformanceCommand(this);
            MenuLayoutCommand = new MenuLayoutCommand(this);

 
            
            // Must follow the creation of MenuLayoutCommand: each menu item copies the Command
            // value when it is built, so an earlier call would leave the items without a command.
            SetCpuLayoutMenuItems();
            SetResourceMonitor();

        }

        #endregion

        #region Public Methods
        public override Task InitializeBuildComponents()
        {
            base.InitializeBuildComponents();

            // The provider queries through CurrentManagementScope as it is at this moment; the
            // returned task is already complete.
            _logicalProcessorInfoProvider = new LogicalProcessorInfoProvider(CurrentManagementScope);
            return Task.FromResult(false);
        }
        public override void UpdateUI()
        {
            
            
        }

        public override void UpdateFormattedTotals()
        {
            // Without a model there is nothing to format, and the status bar keeps its previous
            // text.
            if (CurrentViewItem == null)
                return;

            // AllProcessors holds the aggregate that ProcessData fills from the provider's last
            // entry.
            var cpuTotal = CurrentViewItem.AllProcessors.PercentProcessorTime;
            StatusBarCPUText = $"{StringHelper.FormatPrecision(cpuTotal, _userSettings.FloatingPoint)}%";
            var commitChargeText = CurrentViewItem.CommittedBytesFormatted;
            // Rounded up to a whole percent: 49.2 becomes 50, and 0 stays 0.
            var commitChargePercent = Math.Ceiling(CurrentViewItem.CommittedBytesUsedPercent);
            StatusBarCommitChargeText = $"{commitChargeText} ({commitChargePercent}%)";
            var physicalMemoryText = CurrentViewItem.PhysicalMemoryFormatted;
            var physicalMemoryPercent = Math.Ceiling(CurrentViewItem.PhysicalMemoryUsedPercent);
            StatusBarPhysicalMemoryText = $"{physicalMemoryText} ({physicalMemoryPercent}%)";
        }
        
        public override void ProcessData()
        {
            try
            {

                // Memory counters and processor counters are sampled together so one refresh shows
                // a single moment.
                var memoryData = SystemInfoHelper.GetMemoryPerformanceInfo();
                _logicalProcessorInfoProvider.Refresh();
                var logicalProcessors = _logicalProcessorInfoProvider.Results;
                var totalCpus = _globals.LogicalProcessorCount;
                // With a count of zero the base ProcessData runs, and the loop below still runs,
                // passing 0 as totalCpus to the privileged and user calculations.
                if (totalCpus == 0) {
                    base.ProcessData();
                }

                // The provider's last entry is the total over all processors and goes to
                // AllProcessors; every earlier entry is matched by Name to a model in
                // LogicalProcessors.
                for (var i = 0; i < logicalProcessors.Length; i++) {
                    ILogicalProcessorInfo processorData = logicalProcessors[i];
                    // The fresh model is kept only when no existing model has the entry's name.
                    ILogicalProcessorModel viewItem = new LogicalProcessorModel();

                    if (i < (logicalProcessors.Length - 1)) {
                        var vi = CurrentViewItem.LogicalProcessors.FirstOrDefault(p => p.Name == processorData.Name);
                        if (vi != null) {
                            viewItem = vi;
                        } else {
                            // A newly added model starts with zero raw counters and a zero
                            // timestamp, so its first percentages are computed against that zero
                            // baseline.
                            CurrentViewItem.LogicalProcessors.Add(viewItem);

                        }
                    } else {
                        viewItem = CurrentViewItem.AllProcessors;
                    }
                    
                    // These calculations take the model's stored raw counter and timestamp as the
                    // previous sample, so they must run before the assignments further down
                    // overwrite them; moving those assignments up would compare each sample with
                    // itself.
                    viewItem.PercentPrivilegedTime = MSPerformanceAlgorithms.CalculatePerf100NsecTimer(processorData.PercentPrivilegedTime, processorData.TimestampSys100Ns, viewItem.PercentPrivilegedTimeRaw, viewItem.TimestampSys100Ns, totalCpus);
                    // Banker's rounding to the user's decimals: with one decimal, 12.25 becomes
                    // 12.2 and 12.75 becomes 12.8.
                    viewItem.PercentPrivilegedTime = Math.Round(viewItem.PercentPrivilegedTime, _userSettings.FloatingPoint, System.MidpointRounding.ToEven);
                    viewItem.PercentPrivilegedTimeFormatted = StringHelper.FormatPrecision(viewItem.PercentPrivilegedTime, _userSettings.FloatingPoint);

                    viewItem.PercentUserTime = MSPerformanceAlgorithms.CalculatePerf100NsecTimer(processorData.PercentUserTime, processorData.TimestampSys100Ns, viewItem.PercentUserTimeRaw, viewItem.TimestampSys100Ns, totalCpus);
                    viewItem.PercentUserTime = Math.Round(viewItem.PercentUserTime, _userSettings.FloatingPoint, System.MidpointRounding.ToEven);
                    viewItem.PercentUserTimeFormatted = StringHelper.FormatPrecision(viewItem.PercentUserTime, _userSettings.FloatingPoint);

                    // Total processor time uses the inverse timer variant, which takes no
                    // processor count.
                    viewItem.PercentProcessorTime = MSPerformanceAlgorithms.CalculatePerf100NsecTimerInv(processorData.PercentProcessorTime, processorData.TimestampSys100Ns, viewItem.PercentProcessorTimeRaw, viewItem.TimestampSys100Ns);
                    viewItem.PercentProcessorTime = Math.Round(viewItem.PercentProcessorTime, _userSettings.FloatingPoint, System.MidpointRounding.ToEven);
                    viewItem.PercentProcessorTimeFormatted = StringHelper.FormatPrecision(viewItem.PercentProcessorTime, _userSettings.FloatingPoint);

                    viewItem.PercentPrivilegedTimeRaw = processorData.PercentPrivilegedTime;
                    viewItem.PercentUserTimeRaw = processorData.PercentUserTime;
                    viewItem.PercentProcessorTimeRaw = processorData.PercentProcessorTime;

                    viewItem.PercentIdleTime = processorData.PercentIdleTime;
                    viewItem.PercentInterruptTime = processorData.PercentInterruptTime;
                    viewItem.TimestampSys100Ns = processorData.TimestampSys100Ns;
                    // Setting Name on a new model gives it the key the next refresh matches on;
                    // for a matched model it is unchanged.
                    viewItem.Name = processorData.Name;
                }

                var commitLimit = memoryData.CommitLimit;
                // A commit limit of zero or less yields "(none)" and a 0 percent instead of
                // dividing by it.
                CurrentViewItem.CommittedBytesFormatted = commitLimit > 0
                    ? StringHelper.ConvertToFriendlyRatioView(Convert.ToDouble(memoryData.CommittedBytes), commitLimit, _userSettings.MemUnits, _userSettings.FloatingPoint, _userSettings.MaxBeforeDecimal)
                    : "(none)";
                CurrentViewItem.CommittedBytesUsed = StringHelper.FormatUnitValue(memoryData.CommittedBytes, Units.InGb, 2, 1000000000000, true);
                // 6,000,000,000 committed bytes against a 12,000,000,000 limit gives 50.
                CurrentViewItem.CommittedBytesUsedPercent = commitLimit > 0 ? (100.0 * memoryData.CommittedBytes) / commitLimit : 0;
                CurrentViewItem.CommittedBytes = memoryData.CommittedBytes;
                // Example: 16,777,216 × 1024 = 17,179,869,184; with 5,179,869,184 available, used
                // is 12,000,000,000, about 69.85 percent, which the status bar rounds up to 70.
                var totalMemory = OperatingSystemStaticInfo.TotalPhysicalMemory * 1024L;
                var availableMemory = memoryData.AvailableBytes;
                var usedMemory = totalMemory - availableMemory;
                CurrentViewItem.PhysicalMemoryFormatted = StringHelper.ConvertToFriendlyRatioView(Convert.ToDouble(usedMemory), totalMemory, _userSettings.MemUnits, _userSettings.FloatingPoint, _userSettings.MaxBeforeDecimal);
                CurrentViewItem.PhysicalMemoryUsed = StringHelper.FormatUnitValue(usedMemory, Units.InGb, 2, 1000000000000, true);
                CurrentViewItem.PhysicalMemoryUsedPercent = (100.0 * usedMemory) / totalMemory;
                // Used physical memory measured against the commit limit, again 0 when the limit
                // is not positive.
                CurrentViewItem.PhysicalMemoryUsedPercentOfCommit = commitLimit > 0 ? (100.0 * usedMemory) / commitLimit : 0;
                CurrentViewItem.PhysicalMemory = usedMemory;
                

                // Uptime, counts, pool and cache figures refresh only while the page has focus or
                // on the first load; otherwise they keep their last values.
                if (IsControlInFocus || IsFirstLoad) {
                  

                    // The uptime is the time since the boot time read from WMI; unlike
                    // Environment.TickCount, a signed 32-bit int, it does not wrap after 24.9 days.
                    CurrentViewItem.LastBootTime = DateTime.Now - OperatingSystemStaticInfo.LastBootTime;
                    CurrentViewItem.LastBootTimeFormatted = DateTimeHelper.ConvertHmsFromTicks(CurrentViewItem.LastBootTime.Ticks);
                    // These counts come from _globals as they stand; they are not queried here.
                    CurrentViewItem.NumberOfProcesses = _globals.NumberOfProcesses;
                    CurrentViewItem.NumberOfProcessesFormatted = _globals.NumberOfProcesses
                        .ToString();
                    CurrentViewItem.TotalHandles = _globals.TotalHandles;
                    // "#,##0" adds group separators and no decimals: 123456 becomes "123,456"
                    // under a culture that uses commas.
                    CurrentViewItem.TotalHandlesFormatted = _globals.TotalHandles.ToString("#,##0");
                    CurrentViewItem.TotalThreads = _globals.TotalThreads;
                    CurrentViewItem.TotalThreadsFormatted = _globals.TotalThreads.ToString("#,##0");
                    CurrentViewItem.PoolPagedBytesFormatted = StringHelper.FormatUnitValue(memoryData.PoolPagedBytes, _userSettings.MemUnits, _userSettings.FloatingPoint, _userSettings.MaxBeforeDecimal, true);
                    CurrentViewItem.PoolPagedBytes = memoryData.PoolPagedBytes;
                    CurrentViewItem.PoolNonpagedBytesFormatted = StringHelper.FormatUnitValue(memoryData.PoolNonpagedBytes, _userSettings.MemUnits, _userSettings.FloatingPoint, _userSettings.MaxBeforeDecimal, true);
                    CurrentViewItem.PoolNonpagedBytes = memoryData.PoolNonpagedBytes;
                    CurrentViewItem.CacheBytesFormatted = StringHelper.FormatUnitValue(memoryData.CacheBytes, _userSettings.MemUnits, _userSettings.FloatingPoint, _userSettings.MaxBeforeDecimal, true);
                    CurrentViewItem.CacheBytes = memoryData.CacheBytes;
                    // Timestamp of the memory sample these pool and cache figures came from.
                    CurrentViewItem.TimestampSys100Ns = memoryData.TimestampSys100Ns;
                }
            }
            catch {
                // ignored
            }

            // Runs even after a swallowed exception, so the status bar reflects whatever values
            // were set before the failure.
            UpdateFormattedTotals();
            

        }

        /// <summary>
        /// Refreshes the memory data and the processor provider itself, so the commit limit and
        /// processor count are current while the other rows come from the last ProcessData.
        /// </summary>
        public override void BuildExportCSV(StringBuilder sb, char delim)
        {
            var memoryData = SystemInfoHelper.GetMemoryPerformanceInfo();
            _logicalProcessorInfoProvider.Refresh();
            var logicalProcessors = _logicalProcessorInfoProvider.Results;
            var item = CurrentViewItem;
            sb.AppendLine($"{"Commit Charge"}{delim}{item.CommittedBytes}");
            sb.AppendLine($"{"Commit Limit"}{delim}{memoryData.CommitLimit}");
            sb.AppendLine($"{"Physical Memory"}{delim}{item.PhysicalMemory}");
            sb.AppendLine($"{"Total Physical Memory"}{delim}{(OperatingSystemStaticInfo.TotalPhysicalMemory * 1024L)}");
            // One less than the provider's entries, since the last entry is the total: 9 entries
            // give 8.
            sb.AppendLine($"{"Logical Processors"}{delim}{logicalProcessors.Length - 1}");
            // The status bar string, percent sign included, as of the last UpdateFormattedTotals.
            sb.AppendLine($"{"Total CPU Usage"}{delim}{StatusBarCPUText}");
            sb.AppendLine($"{"Paged Pool"}{delim}{item.PoolPagedBytes}");
            sb.AppendLine($"{"Non-Paged Pool"}{delim}{item.PoolNonpagedBytes}");
            sb.AppendLine($"{"Cached Bytes"}{delim}{item.CacheBytes}");
            sb.AppendLine($"{"Last Boot Time"}{delim}{item.LastBootTime}");
            sb.AppendLine($"{"Number Of Processes"}{delim}{item.NumberOfProcesses}");
            sb.AppendLine($"{"Total Handles"}{delim}{item.TotalHandles}");
            sb.AppendLine($"{"Total Threads"}{delim}{item.TotalThreads}");
            
            // The base rows are appended after these summary rows.
            base.BuildExportCSV(sb, delim);

        }

        public void SetCpuLayoutMenuItems()
        {
            // Each call builds a new collection; IsEnabled follows the processor count at the time
            // of the call, so the 2, 4 and 8 per row layouts appear only when that many processors
            // exist.
            CpuLayoutMenuItems = new ObservableCollectionEx<IMenuItemModel> {

                new MenuItemModel {
                    Header = "All CPU's in 1 Graph",
                    Command = MenuLayoutCommand,
                    CommandParameter = (int)PerformanceGraphSetting.AllCpus,
                    IsCheckable = true,
                    IsEnabled = true 
                },
                new MenuItemModel {
                    Header = "All CPU's in 1 Row (Max of 8)",
                    Command = MenuLayoutCommand,
                    CommandParameter = (int)PerformanceGraphSetting.OneRow,
                    IsCheckable = true,
                    IsEnabled = true 
                },
                new MenuItemModel {
                    Header = "1 CPU Per Row",
                    Command = MenuLayoutCommand,
                    CommandParameter = (int)PerformanceGraphSetting.OneCpu,
                    IsCheckable = true,
                    IsEnabled = true
                },
                new MenuItemModel {
                    Header = "2 CPU's Per Row",
                    Command = MenuLayoutCommand,
                    CommandParameter = (int)PerformanceGraphSetting.TwoCpus,
                    IsCheckable = true,
                    IsEnabled = _globals.LogicalProcessorCount >= 2
                },
                new MenuItemModel {
                    Header = "4 CPU's Per Row",
                    Command = MenuLayoutCommand,
                    CommandParameter = (int)PerformanceGraphSetting.FourCpus,
                    IsCheckable = true,
                    IsEnabled = _globals.LogicalProcessorCount >= 4
                },
                new MenuItemModel {
                    Header = "8 CPU's Per Row",
                    Command = MenuLayoutCommand,
                    CommandParameter = (int)PerformanceGraphSetting.EightCpus,
                    IsCheckable = true,
                    IsEnabled = _globals.LogicalProcessorCount >= 8
                }
            };


        }

        /// <summary>
        /// OneRow puts up to 8 graphs in a row, as its menu item and the constructor say.
        /// </summary>
        public void UpdateGraphProperties()
        {
            
            // AllCpus alone turns ShowAllCPUs off; a value not listed leaves both properties
            // unchanged.
            switch (CurrentGraphSetting) {
                case PerformanceGraphSetting.AllCpus:
                    ShowAllCPUs = false;
                    MaxGraphsPerRow = 1;
                    break;
                case PerformanceGraphSetting.OneRow:
                    ShowAllCPUs = true;
                    MaxGraphsPerRow = 8;
                    break;
                case PerformanceGraphSetting.OneCpu:
                    ShowAllCPUs = true;
                    MaxGraphsPerRow = 1;
                    break;
                case PerformanceGraphSetting.TwoCpus:
                    ShowAllCPUs = true;
                    MaxGraphsPerRow = 2;
                    break;
                case PerformanceGraphSetting.FourCpus:
                    ShowAllCPUs = true;
                    MaxGraphsPerRow = 4; 
                    break;
                case PerformanceGraphSetting.EightCpus:
                    ShowAllCPUs = true;
                    MaxGraphsPerRow = 8;
                    break;
                
            }

            
        }

        public void UpdateCPULayoutMenu()
        {
            int setting = (int) CurrentGraphSetting;
            // All items are unchecked first, so at most one stays checked.
            CpuLayoutMenuItems.Apply(x => x.IsChecked = false);
            // The cast unboxes CommandParameter, which works because every item stores an int; a
            // parameter of another type would throw InvalidCastException.
            var item =  CpuLayoutMenuItems.FirstOrDefault(x => (int)x.CommandParameter == setting);
            // With no matching item the menu stays entirely unchecked.
            if (item == null)
                return;
            item.IsChecked = true;
        }

        public void OpenResourceMonitor()
        {
            // A second call while one is in progress returns at once.
            if (_resourceMonitorOpening)
                return;
            _resourceMonitorOpening = true;
            // Until the Processes page has listed the processes, none is known to be running.
            var processes = _globals.ProcessCollection ?? new IProcessModel[0];
            if (processes == null) {
                _resourceMonitorOpening = false;
                return;
            }
            // A case-sensitive substring test on each executable path: a running Resource Monitor
            // or Performance Monitor stops a second launch.
            if (Array.Exists(processes, x => x.ExecutablePath.Contains("resmon.exe"))) {
                _resourceMonitorOpening = false;
                return;
            }
            if (Array.Exists(processes, x => x.ExecutablePath.Contains("perfmon.exe"))) {
                _resourceMonitorOpening = false;
                return;
            }

            // The same system-directory path that SetResourceMonitor checks.
            string path = $@"{Environment.SystemDirectory}\{"resmon.exe"}";
            if (!File.Exists(path)) {
                _resourceMonitorOpening = false;
                return;
            }

            // Started through CurrentManagementScope, the scope the page's queries use.
            ProcessOperation.ExecuteProcess(CurrentManagementScope, path, true);


            _resourceMonitorOpening = false;
        }

        #endregion

        #region Private Properties

       
        /// <summary>
        /// Shows the Resource Monitor option only when the preferred machine is this computer and
        /// resmon.exe exists in the system directory.
        /// </summary>
        private void SetResourceMonitor()
        {
            const string exeName = "resmon.exe";
            var path = $@"{Environment.SystemDirectory}\{exeName}";
            // Both sides are lowercased, so "MYPC" and "mypc" match, as do "localhost" and ".".
            var machineName = _globals.PreferredMachineName.ToLower();
            var localNames = new[] { "localhost", ".", Environment.MachineName.ToLower() };
            ShowResourceMonitor = localNames.Contains(machineName) && File.Exists(path);
        }

        /// <summary>
        /// The null-conditional call makes raising the event a no-op while no handler is attached.
        /// </summary>
        public void OnCpuLayoutMenuUpdated(object sender, EventArgs e)
        {
            CpuLayoutMenuUpdated?.Invoke(sender, e);
        }
        #endregion
    }
}
