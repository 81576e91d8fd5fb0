/*
 * Tracks one process chosen before construction, pulling its WMI data and performance counters
 * through two providers that both target the same process id. InitializeBuildComponents must run
 * before ProcessData: it fills the two field-selection configs and then creates the providers off
 * the calling thread. Each ProcessData call refreshes both providers and takes their first
 * results. It populates CurrentViewItem once while the item is still unfilled. It then updates the
 * item with current data and performance values through ProcessController.
 */
using System;
using System.Management;
using System.Threading.Tasks;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Shell.ViewModels;
using Prisarex.Models.Processes;
using Prisarex.WMI.Processes;
using WindowsDashboard.Modules.Processes.Controllers;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
    public class SingleProcessViewModel :
        ModuleViewModelBase<IProcessModel>,
        ISingleProcessViewModel
    {
        #region Variable Declarations
        public const int DefaultGraphMarginDefault = 2;
        public const int DefaultHorizontalCellCountDefault = 54;
        public const int DefaultVerticalCellCountDefault = 12;
        public const int MaxRowCompressionFactorDefault = 2;
        public const int ScrollPaddingDefault = 18;
        /// <summary>
        /// Application-wide state, read here for the selected process, task factory, preferred
        /// machine name and temp image path.
        /// </summary>
        readonly GlobalMembers _globals;
        /// <summary>
        /// Process id captured from the selection at construction; later selection changes do not
        /// affect this instance.
        /// </summary>
        readonly int _pid;
        private IProcessDataConfig _processConfig;
        private IProcessDataInfoProvider _processDataProvider;
        private IProcessPerfDataConfig _processPerfConfig;
        private IProcessPerfDataProvider _processPerfDataProvider;
        #endregion
        #region Constructors
        public SingleProcessViewModel(ILoggingService loggingService, IShellViewModel dispatcher)
            : base(loggingService, dispatcher)
        {
            _globals = App.GlobalMembers;
            IsControlInFocus = true;
            var proc = _globals.SelectedProcess;
            _pid = proc.IDProcess;
            // Placeholder view item until ProcessData fills it from the provider results.
            CurrentViewItem = new ProcessModel();
        }
        #endregion
        #region Overrides
        public override async Task InitializeBuildComponents()
        {
            // The scope and both configs are set up on the calling thread before Task.Run, so the
            // provider constructors on the background thread see fully built configs.
            var ms = CurrentManagementScope;
            SetInitialProcessConfiguration();
            SetInitialProcessPerformanceConfiguration();
            // Provider construction runs on the thread pool, and the returned task completes only
            // after both providers exist.
            await Task.Run(() =>
            {
                _processDataProvider = new ProcessDataInfoProvider(ms, _processConfig, _pid);
                _processPerfDataProvider = new ProcessPerfDataProvider(ms, _processPerfConfig, _pid);
            });
        }
        public override void ProcessData()
        {
            _processDataProvider.Refresh();
            // Only the first result is used, since each provider is created for the single id in
            // _pid.
            var dataInfo = _processDataProvider.Results[0];
            _processPerfDataProvider.Refresh();
            var perfInfo = _processPerfDataProvider.Results[0];
            // If either provider returns no data for the process, nothing is updated in this
            // cycle.
            if (dataInfo == null || perfInfo == null)
                return;
            var tf = _globals.TaskFactory;
            var preferredMachineName = _globals.PreferredMachineName;
            var arch = OperatingSystemStaticInfo.Architecture;
            var tempImagePath = _globals.TempImagePath;
            var processId = dataInfo.ProcessId;
            // Falls back to a new model if CurrentViewItem has been cleared.
            var currentItem = CurrentViewItem ?? new ProcessModel();
            // While the item's IDProcess is -1 it is treated as not yet populated. The initial
            // call fills it and adds entries to PrimaryViewItems through the callback, and the
            // ref-updated item then becomes CurrentViewItem.
            if (currentItem.IDProcess == -1)
            {
                ProcessController.GetInitialProcessDataInfo(processId, preferredMachineName, arch, tempImagePath,
                    dataInfo, _processConfig, o => { PrimaryViewItems.Add(o); }, tf, ref currentItem);
                CurrentViewItem = currentItem;
            }
            // Runs on every cycle, including the first, so the item receives current values right
            // after the initial population.
            ProcessController.GetProcessDataInfo(dataInfo, _processConfig, tf, ref currentItem);
            // Zeroed accumulators required by the ref parameters of the performance call; they
            // start again from zero each cycle.
            double totalCpu = 0;
            double totalPrivCpu = 0;
            double totalUserCpu = 0;
            ProcessController.GetProcessPerformanceInfoWmi(processId, perfInfo, _processPerfConfig, ref currentItem, ref totalCpu, ref totalPrivCpu, ref totalUserCpu);
        }
        #endregion
        #region Private Methods
        private void SetInitialProcessConfiguration()
        {
            // Every field flag is switched on. The same object is passed to the data provider and
            // to ProcessController, so both work from one selection.
            _processConfig = new ProcessDataConfig
            {
                Description = true,
                CommandLine = true,
                ExecutablePath = true,
                Handle = true,
                KernelModeTime = true,
                MaximumWorkingSetSize = true,
                MinimumWorkingSetSize = true,
                Name = true,
                OtherOperationCount = true,
                OtherTransferCount = true,
                PageFaults = true,
                ParentProcessId = true,
                ProcessId = true,
                ReadOperationCount = true,
                ReadTransferCount = true,
                WriteOperationCount = true,
                WriteTransferCount = true,
                UserModeTime = true
            };
        }
        private void SetInitialProcessPerformanceConfiguration()
        {
            // Every performance flag is on, including Timestamp_Sys100NS. This object is shared by
            // the performance provider and GetProcessPerformanceInfoWmi.
            _processPerfConfig = new ProcessPerfDataConfig
            {
                Description = true,
                ElapsedTime = true,
                HandleCount = true,
                IDProcess = true,
                IODataBytesPerSec = true,
                IODataOperationsPerSec = true,
                IOOtherBytesPerSec = true,
                IOOtherOperationsPerSec = true,
                IOReadBytesPerSec = true,
                IOReadOperationsPerSec = true,
                IOWriteBytesPerSec = true,
                IOWriteOperationsPerSec = true,
                Name = true,
                PageFileBytes = true,
                PageFileBytesPeak = true,
                PageFaultsPerSec = true,
                PercentProcessorTime = true,
                PercentPrivilegedTime = true,
                PercentUserTime = true,
                PoolNonpagedBytes = true,
                PoolPagedBytes = true,
                PriorityBase = true,
                PrivateBytes = true,
                ThreadCount = true,
                WorkingSet = true,
                WorkingSetPeak = true,
                WorkingSetPrivate = true,
                WorkingSetShared = true,
                Timestamp_Sys100NS = true,
                VirtualBytes = true,
                VirtualBytesPeak = true
            };
        }
        #endregion
    }
}
