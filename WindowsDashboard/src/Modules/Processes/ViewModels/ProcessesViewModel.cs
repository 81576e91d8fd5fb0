using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using Prisarex.Extensions;
using Prisarex.Extensions.Models;
using Prisarex.Models.Processes;
using Prisarex.NativeMethods.Extensions.Shell;
using Prisarex.WMI.Processes;
using WindowsDashboard.Assets.Constants;
using WindowsDashboard.Controls.Menu.Models;
using WindowsDashboard.Controls.Search.Models;
using WindowsDashboard.Helpers;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Commands;
using WindowsDashboard.Modules.Processes.Controllers;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.Processes.Views;
using WindowsDashboard.Shell.ViewModels;
using static Prisarex.Models.Enums;
using Align = WindowsDashboard.Modules.Processes.Models.ColumnCellAlignmentType;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
    /// <summary>
    /// The process list: Win32_Process and its performance counters joined by process id, with
    /// the column picker, priority, context menu and the process globals that other pages read.
    /// A column's DependentProperties name the query properties it needs; hiding the column drops
    /// them from the query unless another shown column needs them.
    /// </summary>
    public class ProcessesViewModel : ModuleViewModelBase<IProcessModel>, IProcessesViewModel
    {
        private readonly GlobalMembers _globals;
        private readonly UserSettings _userSettings;
        private readonly IProcessDataConfig _processConfig = new ProcessDataConfig
            { ProcessId = true, Name = true, ExecutablePath = true, CommandLine = true, ParentProcessId = true };
        private readonly IProcessPerfDataConfig _processPerfConfig = new ProcessPerfDataConfig
        {
            IDProcess = true, Name = true, PercentProcessorTime = true, PriorityBase = true, HandleCount = true,
            ThreadCount = true, WorkingSetPrivate = true, Timestamp_Sys100NS = true
        };
        private IProcessDataInfoProvider _processDataProvider;
        private IProcessPerfDataProvider _processPerfDataProvider;
        private string[] _switchedOn = new string[0];
        private double _totalCpu;
        private long _totalMemory;
        private string _statusBarMemoryText;
        private string _statusBarCPUText;

        public ProcessesViewModel(ILoggingService loggingService, IShellViewModel dispatcher) : base(loggingService, dispatcher)
        {
            _globals = App.GlobalMembers;
            _userSettings = App.UserSettings;
            _globals.ProcessUpdateSpeed = (long)Enums.UpdateSpeedType.TwoSeconds;

            OpenPropertiesCommand = new OpenPropertiesCommand<IProcessModel>(this);
            ProcessPriorityCommand = new ProcessPriorityCommand(this);
            MenuSelectCategoryCommand = new MenuSelectCategoryCommand(this);
            ProcessMenuCommand = new ProcessMenuCommand(this);
            ColumnItems = new List<IProcessColumnModel>();
            MenuSelectCategoryItems = new ObservableCollectionEx<IMenuItemModel>();
            ProcessPriorityMenuItems = new ObservableCollectionEx<IMenuItemModel>();
            ProcessMenuItems = new ObservableCollectionEx<IMenuItemModel>();

            foreach (var name in Enum.GetNames(typeof(SetProcessPriority)))
                ProcessPriorityMenuItems.Add(MenuItem(StringHelper.ConvertPascalCaseToSentence(name), ProcessPriorityCommand, name, true));
            foreach (var option in (ProcessMenuOptionType[])Enum.GetValues(typeof(ProcessMenuOptionType)))
                ProcessMenuItems.Add(MenuItem(GetMenuHeader(option), ProcessMenuCommand, option.ToString(), false));

            // The properties dialog and its tabs show the selected process.
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(CurrentViewItem))
                    _globals.SelectedProcess = CurrentViewItem;
            };
        }

        #region Properties

        public IList<IProcessColumnModel> ColumnItems { get; }
        public IObservableCollectionEx<IMenuItemModel> MenuSelectCategoryItems { get; }
        public IObservableCollectionEx<IMenuItemModel> ProcessPriorityMenuItems { get; }
        public IObservableCollectionEx<IMenuItemModel> ProcessMenuItems { get; }

        /// <summary>
        /// The refresh-speed menu's target: the list's timer, and the speed the Info and Threads
        /// tabs start at.
        /// </summary>
        Action<int> IProcessesViewModel.UpdateMenuSpeed => ms =>
        {
            _globals.ProcessUpdateSpeed = ms;
            InvokeUpdateTimer(ms);
        };

        public OpenPropertiesCommand<IProcessModel> OpenPropertiesCommand { get; }
        public ProcessPriorityCommand ProcessPriorityCommand { get; }
        public MenuSelectCategoryCommand MenuSelectCategoryCommand { get; }
        public ProcessMenuCommand ProcessMenuCommand { get; }

        public string StatusBarMemoryText
        {
            get => _statusBarMemoryText;
            set => NotifyOfChange(value, ref _statusBarMemoryText);
        }

        public string StatusBarCPUText
        {
            get => _statusBarCPUText;
            set => NotifyOfChange(value, ref _statusBarCPUText);
        }

        #endregion

        #region Build and refresh

        public override async Task InitializeBuildComponents()
        {
            if (!ColumnItems.Any())
            {
                InitializeColumns();
                SetColumnSelectionMenu();
            }
            PrepareDataGridColumns();

            var ms = CurrentManagementScope;
            await Task.Run(() =>
            {
                _processDataProvider = new ProcessDataInfoProvider(ms, _processConfig);
                _processPerfDataProvider = new ProcessPerfDataProvider(ms, _processPerfConfig);
            });
        }

        /// <summary>
        /// Rows are matched by process id; new ones get their one-time data, and the owner is read
        /// on the task factory. The totals feed the status bar and the Performance page.
        /// </summary>
        public override void ProcessData()
        {
            ResetStatusMarkers();
            // Taken before the refresh, so a counter switched on during it is stored on the next pass.
            var switchedOn = Interlocked.Exchange(ref _switchedOn, new string[0]);
            _processDataProvider.Refresh();
            _processPerfDataProvider.Refresh();
            var perfData = _processPerfDataProvider.Results;
            var tf = _globals.TaskFactory;
            var ms = CurrentManagementScope;
            double totalCpu = 0, totalPrivCpu = 0, totalUserCpu = 0;
            long memory = 0;
            int handles = 0, threads = 0;

            foreach (var data in _processDataProvider.Results)
            {
                try
                {
                    var id = data.ProcessId;
                    var process = PrimaryViewItems.FirstOrDefault(p => p.IDProcess == id);
                    if (process == null)
                    {
                        process = new ProcessModel();
                        ProcessController.GetInitialProcessDataInfo(id, _globals.PreferredMachineName, OperatingSystemStaticInfo?.Architecture,
                            _globals.TempImagePath, data, _processConfig, o => PrimaryViewItems.Add(o), tf, ref process);
                        var row = process;
                        tf.StartNew(() => row.Owner = ProcessController.GetProcessOwnerWmi(id, ms));
                    }

                    ProcessController.GetProcessDataInfoWmi(data, _processConfig, tf, ref process);
                    // Process 0 has two counter instances, Idle and _Total.
                    var perf = Array.Find(perfData, p => p.IDProcess == id && p.Name != "_Total");
                    if (perf != null)
                    {
                        // The first pass after a counter is switched on takes this sample as the stored
                        // one, so it only stores it instead of dividing the whole counter by one interval.
                        foreach (var name in switchedOn)
                            process.GetType().GetProperty(name + "Raw")?.SetValue(process, perf.GetType().GetProperty(name).GetValue(perf));
                        ProcessController.GetProcessPerformanceInfoWmi(id, perf, _processPerfConfig, ref process, ref totalCpu, ref totalPrivCpu, ref totalUserCpu);
                    }

                    memory += process.WorkingSetPrivate;
                    handles += process.HandleCount;
                    threads += process.ThreadCount;
                    process.IsActive = true;
                }
                catch (Exception ex)
                {
                    LoggingService.WriteException("Error reading a process", ex);
                }
            }

            DeleteInactiveItems();
            _totalCpu = totalCpu;
            _totalMemory = memory;
            _globals.ProcessCollection = PrimaryViewItems.ToArray();
            _globals.NumberOfProcesses = PrimaryViewItems.Count;
            _globals.TotalHandles = handles;
            _globals.TotalThreads = threads;
            base.ProcessData();
        }

        public override void UpdateUI()
        {
            base.UpdateUI();
            UpdatePriorityMenu();
        }

        public override void UpdateFormattedTotals()
        {
            StatusBarCPUText = $"{StringHelper.FormatPrecision(_totalCpu, _userSettings.FloatingPoint)}%";
            var physical = (OperatingSystemStaticInfo?.TotalPhysicalMemory ?? 0) * 1024L;
            StatusBarMemoryText = StringHelper.ConvertToFriendlyRatioView(_totalMemory, physical, _userSettings.MemUnits,
                _userSettings.FloatingPoint, _userSettings.MaxBeforeDecimal);
        }

        /// <summary>
        /// The shown columns of the filtered rows, then the base rows.
        /// </summary>
        public override void BuildExportCSV(StringBuilder sb, char delim)
        {
            var columns = ColumnItems.Where(c => c.IsVisible).ToArray();
            sb.AppendLine(string.Join(delim.ToString(), columns.Select(c => c.Title)));
            foreach (var item in FilteredViewItems)
                sb.AppendLine(string.Join(delim.ToString(), columns.Select(c => ExportField(item.GetType().GetProperty(c.PropertyName)?.GetValue(item), delim))));
            base.BuildExportCSV(sb, delim);
        }

        public override IObservableCollectionEx<ISearchItem> BuildSearchItems()
        {
            return new ObservableCollectionEx<ISearchItem>
            {
                new SearchItem<IProcessModel, string>(x => x.Name, "Name"),
                new SearchItem<IProcessModel, int>(x => x.IDProcess, "PID"),
                new SearchItem<IProcessModel, string>(x => x.Description, "Description"),
                new SearchItem<IProcessModel, string>(x => x.Owner, "Owner"),
                new SearchItem<IProcessModel, string>(x => x.CommandLine, "Command Line"),
                new SearchItem<IProcessModel, string>(x => x.ExecutablePath, "Path")
            };
        }

        public override void SetToolBarAreas()
        {
            ToolBarAreas = new ObservableCollectionEx<IToolBarArea>
            {
                new ToolBarArea("Search", ToolBarAreaType.Search, this, false, true)
            };

            base.SetToolBarAreas();
        }

        public override void ContextMenuOpening(IProcessModel instance)
        {
            base.ContextMenuOpening(instance);
            UpdatePriorityMenu();
        }

        public void GoToProcess(int procId)
        {
            var process = PrimaryViewItems?.FirstOrDefault(p => p.IDProcess == procId);
            if (process == null)
                return;

            CurrentViewItem = process;
            OnProcessSelected(this, EventArgs.Empty);
        }

        #endregion

        #region Columns

        public void InitializeColumns()
        {
            ColumnItems.Clear();
            Add("Name", ProcessConstants.NameTooltip, "Name", "Name", 180, Align.Left, true, true);
            Add("PID", ProcessConstants.IdProcessTooltip, "IDProcess", "IDProcess", 60, Align.Right, true, true);
            Add("Description", ProcessConstants.DescriptionTooltip, "Description", "Description", 200, Align.Left, true);
            Add("Owner", ProcessConstants.OwnerTooltip, "Owner", "Owner", 110, Align.Left, true);
            Add("Platform", ProcessConstants.PlatformTooltip, "Platform", "Platform", 60, Align.Center, true);
            Add("CPU %", ProcessConstants.PercentProcessorTimeTooltip, "PercentProcessorTimeFormatted", "PercentProcessorTime", 60, Align.Right, true);
            Add("Privileged %", ProcessConstants.PercentPrivilegedTimeTooltip, "PercentPrivilegedTimeFormatted", "PercentPrivilegedTime", 80, Align.Right, false, false, "PercentPrivilegedTime");
            Add("User %", ProcessConstants.PercentUserTimeTooltip, "PercentUserTimeFormatted", "PercentUserTime", 60, Align.Right, false, false, "PercentUserTime");
            Add("CPU Time", ProcessConstants.CpuTimeTooltip, "CPUTimeFormatted", "CPUTime", 80, Align.Right, false, false, "KernelModeTime", "UserModeTime");
            Add("Kernel Time", ProcessConstants.KernelModeTimeTooltip, "KernelModeTimeFormatted", "KernelModeTime", 80, Align.Right, false, false, "KernelModeTime");
            Add("User Time", ProcessConstants.UserModeTimeTooltip, "UserModeTimeFormatted", "UserModeTime", 80, Align.Right, false, false, "UserModeTime");
            Add("Elapsed Time", ProcessConstants.ElapsedTimeTooltip, "ElapsedTimeFormatted", "ElapsedTime", 80, Align.Right, false, false, "ElapsedTime");
            Add("Priority", ProcessConstants.PriorityTooltip, "PriorityDescription", "PriorityBase", 100, Align.Left, true);
            Add("Memory", ProcessConstants.WorkingSetPrivateTooltip, "WorkingSetPrivateFormatted", "WorkingSetPrivate", 90, Align.Right, true);
            Add("Working Set", ProcessConstants.WorkingSetTooltip, "WorkingSetFormatted", "WorkingSet", 90, Align.Right, false, false, "WorkingSet");
            Add("Peak Working Set", ProcessConstants.WorkingSetPeakTooltip, "WorkingSetPeakFormatted", "WorkingSetPeak", 90, Align.Right, false, false, "WorkingSetPeak");
            Add("Shared Working Set", ProcessConstants.WorkingSetSharedTooltip, "WorkingSetSharedFormatted", "WorkingSetShared", 90, Align.Right, false, false, "WorkingSetShared", "WorkingSet");
            Add("Private Bytes", ProcessConstants.PrivateBytesTooltip, "PrivateBytesFormatted", "PrivateBytes", 90, Align.Right, false, false, "PrivateBytes");
            Add("Virtual Bytes", ProcessConstants.VirtualBytesTooltip, "VirtualBytesFormatted", "VirtualBytes", 90, Align.Right, false, false, "VirtualBytes");
            Add("Peak Virtual Bytes", ProcessConstants.VirtualBytesPeakTooltip, "VirtualBytesPeakFormatted", "VirtualBytesPeak", 90, Align.Right, false, false, "VirtualBytesPeak");
            Add("Page File Bytes", ProcessConstants.PageFileBytesTooltip, "PageFileBytesFormatted", "PageFileBytes", 90, Align.Right, false, false, "PageFileBytes");
            Add("Peak Page File Bytes", ProcessConstants.PageFileBytesPeakTooltip, "PageFileBytesPeakFormatted", "PageFileBytesPeak", 90, Align.Right, false, false, "PageFileBytesPeak");
            Add("Paged Pool", ProcessConstants.PoolPagedBytesTooltip, "PoolPagedBytesFormatted", "PoolPagedBytes", 90, Align.Right, false, false, "PoolPagedBytes");
            Add("Non-paged Pool", ProcessConstants.PoolNonpagedBytesTooltip, "PoolNonpagedBytesFormatted", "PoolNonpagedBytes", 90, Align.Right, false, false, "PoolNonpagedBytes");
            Add("Quota Paged Pool", ProcessConstants.QuotaPagedPoolUsageTooltip, "QuotaPagedPoolUsageFormatted", "QuotaPagedPoolUsage", 90, Align.Right, false, false, "QuotaPagedPoolUsage");
            Add("Quota Non-paged Pool", ProcessConstants.QuotaNonPagedPoolUsageTooltip, "QuotaNonPagedPoolUsageFormatted", "QuotaNonPagedPoolUsage", 90, Align.Right, false, false, "QuotaNonPagedPoolUsage");
            Add("Page Faults", ProcessConstants.PageFaultsTooltip, "PageFaultsFormatted", "PageFaults", 80, Align.Right, false, false, "PageFaults");
            Add("Page Faults/sec", ProcessConstants.PageFaultsPerSecTooltip, "PageFaultsPerSecFormatted", "PageFaultsPerSec", 80, Align.Right, false, false, "PageFaultsPerSec");
            Add("Handles", ProcessConstants.HandleCountTooltip, "HandleCountFormatted", "HandleCount", 70, Align.Right, true);
            Add("Threads", ProcessConstants.ThreadCountTooltip, "ThreadCountFormatted", "ThreadCount", 70, Align.Right, true);
            Add("I/O Data Bytes/sec", ProcessConstants.IoDataBytesPerSecTooltip, "IODataBytesPerSecFormatted", "IODataBytesPerSec", 90, Align.Right, false, false, "IODataBytesPerSec");
            Add("I/O Data Ops/sec", ProcessConstants.IoDataOperationsPerSecTooltip, "IODataOperationsPerSecFormatted", "IODataOperationsPerSec", 90, Align.Right, false, false, "IODataOperationsPerSec");
            Add("I/O Read Bytes/sec", ProcessConstants.IoReadBytesPerSecTooltip, "IOReadBytesPerSecFormatted", "IOReadBytesPerSec", 90, Align.Right, false, false, "IOReadBytesPerSec");
            Add("I/O Read Ops/sec", ProcessConstants.IoReadOperationsPerSecTooltip, "IOReadOperationsPerSecFormatted", "IOReadOperationsPerSec", 90, Align.Right, false, false, "IOReadOperationsPerSec");
            Add("I/O Write Bytes/sec", ProcessConstants.IoWriteBytesPerSecTooltip, "IOWriteBytesPerSecFormatted", "IOWriteBytesPerSec", 90, Align.Right, false, false, "IOWriteBytesPerSec");
            Add("I/O Write Ops/sec", ProcessConstants.IoWriteOperationsPerSecTooltip, "IOWriteOperationsPerSecFormatted", "IOWriteOperationsPerSec", 90, Align.Right, false, false, "IOWriteOperationsPerSec");
            Add("I/O Other Bytes/sec", ProcessConstants.IoOtherBytesPerSecTooltip, "IOOtherBytesPerSecFormatted", "IOOtherBytesPerSec", 90, Align.Right, false, false, "IOOtherBytesPerSec");
            Add("I/O Other Ops/sec", ProcessConstants.IoOtherOperationsPerSecTooltip, "IOOtherOperationsPerSecFormatted", "IOOtherOperationsPerSec", 90, Align.Right, false, false, "IOOtherOperationsPerSec");
            Add("Read Operations", ProcessConstants.ReadOperationCountTooltip, "ReadOperationCountFormatted", "ReadOperationCount", 90, Align.Right, false, false, "ReadOperationCount");
            Add("Read Transfer", ProcessConstants.ReadTransferCountTooltip, "ReadTransferCountFormatted", "ReadTransferCount", 90, Align.Right, false, false, "ReadTransferCount");
            Add("Write Operations", ProcessConstants.WriteOperationCountTooltip, "WriteOperationCountFormatted", "WriteOperationCount", 90, Align.Right, false, false, "WriteOperationCount");
            Add("Write Transfer", ProcessConstants.WriteTransferCountTooltip, "WriteTransferCountFormatted", "WriteTransferCount", 90, Align.Right, false, false, "WriteTransferCount");
            Add("Other Operations", ProcessConstants.OtherOperationCountTooltip, "OtherOperationCountFormatted", "OtherOperationCount", 90, Align.Right, false, false, "OtherOperationCount");
            Add("Other Transfer", ProcessConstants.OtherTransferCountTooltip, "OtherTransferCountFormatted", "OtherTransferCount", 90, Align.Right, false, false, "OtherTransferCount");
            Add("Parent PID", ProcessConstants.ParentProcessIdTooltip, "ParentProcessId", "ParentProcessId", 70, Align.Right, false);
            Add("Command Line", ProcessConstants.CommandLineTooltip, "CommandLine", "CommandLine", 250, Align.Left, false);
            Add("Path", ProcessConstants.ExecutablePathTooltip, "ExecutablePath", "ExecutablePath", 250, Align.Left, false);

            foreach (var column in ColumnItems)
                SetQueryFlags(column, column.IsVisible);
        }

        /// <summary>
        /// Raises SetColumnsEvent, on which the view adds one grid column per ColumnItems entry.
        /// </summary>
        public void PrepareDataGridColumns()
        {
            OnSetColumnsEvent(this, EventArgs.Empty);
        }

        public void SetColumnSelectionMenu()
        {
            foreach (var column in ColumnItems.Where(c => MenuSelectCategoryItems.All(m => m.CommandParameter != c)))
            {
                var item = MenuItem(column.Title, MenuSelectCategoryCommand, column, true);
                item.ToolTipText = column.Tooltip;
                MenuSelectCategoryItems.Add(item);
            }

            foreach (var item in MenuSelectCategoryItems)
                item.IsChecked = ((IProcessColumnModel)item.CommandParameter).IsVisible;
        }

        public void SetMenuSelectCategoryItem(IProcessColumnModel item)
        {
            if (item.IsAlwaysVisible)
                return;

            item.IsVisible = !item.IsVisible;
            UpdateSearcherQuery(item, item.IsVisible);
            SetColumnSelectionMenu();
        }

        public void UpdateSearcherQuery(IProcessColumnModel item, bool isActive)
        {
            SetQueryFlags(item, isActive);
            _processDataProvider?.Update(_processConfig);
            _processPerfDataProvider?.Update(_processPerfConfig);
            if (isActive)
                _switchedOn = _switchedOn.Concat(item.DependentProperties).ToArray();
        }

        /// <summary>
        /// A property stays queried while any shown column needs it.
        /// </summary>
        private void SetQueryFlags(IProcessColumnModel item, bool isActive)
        {
            foreach (var name in item.DependentProperties ?? new string[0])
            {
                var active = isActive || ColumnItems.Any(c => c != item && c.IsVisible && c.DependentProperties != null && c.DependentProperties.Contains(name));
                foreach (var config in new object[] { _processConfig, _processPerfConfig })
                    config.GetType().GetProperty(name)?.SetValue(config, active);
            }
        }

        private void Add(string title, string tooltip, string propertyName, string sortMemberPath, int width, Align alignment,
            bool isVisible, bool isAlwaysVisible = false, params string[] queryProperties)
        {
            ColumnItems.Add(new ProcessColumnModel
            {
                Title = title,
                Tooltip = tooltip,
                PropertyName = propertyName,
                SortMemberPath = sortMemberPath,
                Width = width,
                CellAlignment = alignment,
                IsVisible = isVisible,
                IsAlwaysVisible = isAlwaysVisible,
                DependentProperties = queryProperties
            });
        }

        #endregion

        #region Priority

        public void SetProcessPriority(SetProcessPriority priority)
        {
            var process = CurrentViewItem;
            if (process == null)
                return;

            ProcessOperation.SetPriority(CurrentManagementScope, process.IDProcess, (uint)priority);
        }

        /// <summary>
        /// Ticks the entry of the selected process's base priority.
        /// </summary>
        public void UpdatePriorityMenu()
        {
            var current = CurrentViewItem == null ? "" : ProcessController.GetProcessPriority(CurrentViewItem.PriorityBase).ToString();
            foreach (var item in ProcessPriorityMenuItems)
                item.IsChecked = (string)item.CommandParameter == current;
        }

        #endregion

        #region Context menu

        public bool CanListProcesses() => CurrentViewItem != null;

        public void ListProcesses() => ShowProcessList(ProcessHandling.List, ProcessGrouping.WithChildren);

        /// <summary>
        /// Ending needs the executable path, as ProcessListViewModel.KillProcesses does.
        /// </summary>
        public bool CanKillProcesses() => !string.IsNullOrEmpty(CurrentViewItem?.ExecutablePath);

        public void EndProcess() => ShowProcessList(ProcessHandling.Kill, ProcessGrouping.Single);

        public void EndProcessTree() => ShowProcessList(ProcessHandling.Kill, ProcessGrouping.WithChildren);

        /// <summary>
        /// Affinity is read and set through this machine's process table.
        /// </summary>
        public bool CanShowProcessorAffinity() => _globals.IsLocalMachine && CurrentViewItem?.IDProcess > 0;

        public void ShowProcessorAffinity()
        {
            var process = CurrentViewItem;
            try
            {
                var mask = (long)Process.GetProcessById(process.IDProcess).ProcessorAffinity;
                process.ProcessorAffinity = Enumerable.Range(0, Environment.ProcessorCount).Select(i => (int)((mask >> i) & 1)).ToArray();
            }
            catch (Exception ex)
            {
                ModernDialog.ShowMessage(ex.Message, "Processor Affinity", MessageBoxButton.OK);
                return;
            }

            new ProcessorAffinityView(process).ShowDialog();
        }

        /// <summary>
        /// The file actions and the debugger need the executable on this machine.
        /// </summary>
        public bool AllowAdvancedMenuOptions() => _globals.IsLocalMachine && !string.IsNullOrEmpty(CurrentViewItem?.ExecutablePath);

        public void AttachDebugger()
        {
            var process = CurrentViewItem;
            if (process == null)
                return;

            try
            {
                Process.Start("vsjitdebugger.exe", $"-p {process.IDProcess}");
            }
            catch (Win32Exception ex)
            {
                ModernDialog.ShowMessage(ex.Message, "Attach Debugger", MessageBoxButton.OK);
            }
        }

        public void ExecuteTask()
        {
            new ExecuteTaskView(CurrentManagementScope, _globals.ExecutedTasks, Dispatcher.IsTaskManagerMode).ShowDialog();
        }

        public void OpenFileLocation()
        {
            var path = CurrentViewItem?.ExecutablePath;
            if (!string.IsNullOrEmpty(path))
                ProcessController.OpenFileLocation(path);
        }

        public void ShowFileProperties()
        {
            var path = CurrentViewItem?.ExecutablePath;
            if (!string.IsNullOrEmpty(path))
                ShellHelper.ShowFileProperties(path);
        }

        public void SearchOnline()
        {
            var path = CurrentViewItem?.ExecutablePath;
            if (!string.IsNullOrEmpty(path))
                Process.Start($"https://www.google.com/#q={Path.GetFileName(path)}");
        }

        private void ShowProcessList(ProcessHandling handling, ProcessGrouping grouping)
        {
            var process = CurrentViewItem;
            if (process == null)
                return;

            new ProcessList(process, _globals.ProcessCollection, handling, grouping, Dispatcher.IsTaskManagerMode).ShowDialog();
        }

        private static string GetMenuHeader(ProcessMenuOptionType option)
        {
            switch (option)
            {
                case ProcessMenuOptionType.ListProcesses: return "List Process Tree";
                case ProcessMenuOptionType.ProcessorAffinity: return "Set Affinity...";
                case ProcessMenuOptionType.OpenFileProperties: return "File Properties";
                case ProcessMenuOptionType.ExecuteTask: return "Run New Task...";
                default: return StringHelper.ConvertPascalCaseToSentence(option.ToString());
            }
        }

        private static MenuItemModel MenuItem(string header, CommandBase command, object parameter, bool isCheckable)
        {
            return new MenuItemModel
            {
                Tag = Guid.NewGuid(),
                Header = header,
                Command = command,
                CommandParameter = parameter,
                IsCheckable = isCheckable,
                IsEnabled = true
            };
        }

        #endregion

        #region Events

        public event EventHandler ProcessSelected;
        public void OnProcessSelected(object sender, EventArgs e) => ProcessSelected?.Invoke(sender, e);

        public event EventHandler DeletePressed;
        public void OnDeletePressed(object sender, EventArgs e) => DeletePressed?.Invoke(sender, e);

        public event EventHandler SetColumnsEvent;
        public void OnSetColumnsEvent(object sender, EventArgs e) => SetColumnsEvent?.Invoke(sender, e);

        #endregion
    }
}
