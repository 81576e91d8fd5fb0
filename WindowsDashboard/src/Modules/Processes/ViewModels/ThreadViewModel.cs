/*
 * Maintains a live list of the threads in the selected process. InitializeBuildComponents creates
 * a thread provider for that process id. Each ProcessData call refreshes the provider, matches its
 * results to existing rows by thread id and adds rows for new threads. It then recomputes rates
 * and CPU percentages from the new sample and the raw values and timestamp kept on each row.
 * Per-thread processor percentages are summed into a total that UpdateFormattedTotals shows in the
 * status bar. When the view is neither on its first load nor in focus, the refresh is skipped and
 * only the base processing runs.
 */
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Controllers;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Shell.ViewModels;
using Prisarex.Extensions;
using Prisarex.Helpers;
using Prisarex.Models.Processes;
using Prisarex.WMI.Processes;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
    public class ThreadViewModel :
        ModuleViewModelBase<IThreadModel>,
        IThreadViewModel
    {
        #region Variable Declarations
        private readonly GlobalMembers _globals;
        private readonly UserSettings _userSettings;
        private IThreadInfoProvider _threadInfoProvider;
        /// <summary>
        /// Sum of PercentProcessorTime over the threads handled in the latest refresh;
        /// UpdateFormattedTotals formats it.
        /// </summary>
        double _totalCPU;
        private string _statusBarTotalCPU;
        #endregion
        #region Properties
        public string StatusBarTotalCPU
        {
            get
            {
                return _statusBarTotalCPU;
            }
            set
            {
                NotifyOfChange(value, ref _statusBarTotalCPU, () => StatusBarTotalCPU);
            }
        }
        #endregion
        #region Constructors
        public ThreadViewModel(ILoggingService loggingService, IShellViewModel dispatcher)
            : base(loggingService, dispatcher)
        {
            _globals = App.GlobalMembers;
            _userSettings = App.UserSettings;
            StatusBarTotalCPU = "0";
            IsControlInFocus = true;
        }
        #endregion
        #region Overrides
        public override Task InitializeBuildComponents()
        {
            var proc = _globals.SelectedProcess;
            // Without a selected process, no provider is created and the method still completes.
            if (proc == null)
                return Task.FromResult(false);
            var processId = proc.IDProcess.ToString();
            // The provider receives the process id as text, with an empty string as its second
            // argument.
            _threadInfoProvider = new ThreadInfoProvider(
                CurrentManagementScope,
                "",
                processId);

            // The work is synchronous, so the returned task is already completed.
            return Task.FromResult(false);
        }
        public override void UpdateFormattedTotals()
        {
            // Precision comes from the user's floating point setting, and a percent sign is
            // appended.
            StatusBarTotalCPU =
                $"{StringHelper.FormatPrecision(_totalCPU, _userSettings.FloatingPoint)}%";
        }
        public override void ProcessData()
        {
            // After the first load, a view that is out of focus skips the refresh but still lets
            // base processing run.
            if (IsFirstLoad == false && IsControlInFocus == false)
            {
                base.ProcessData();
                return;
            }
            // ResetStatusMarkers runs before the loop and DeleteInactiveItems after it, and each
            // successfully processed thread is marked IsActive in between.
            ResetStatusMarkers();
            // The totals restart at zero so they hold sums for this sample only.
            _totalCPU = 0;
            double totalUserCPU = 0;
            double totalPrivCPU = 0;
            _threadInfoProvider.Refresh();
            var threads = _threadInfoProvider.Results;
            int logicalProcCount = _globals.LogicalProcessorCount;
            foreach (var thread in threads)
            {
                // An exception for one thread is swallowed so the remaining threads are still
                // processed. A thread that fails is not marked IsActive in that cycle, because
                // IsActive is set last.
                try
                {
                    // Rows are matched by thread id; an unmatched thread gets a new row whose
                    // static fields are filled once.
                    var existingItem = PrimaryViewItems.FirstOrDefault(p => p.IDThread == thread.IdThread);
                    IThreadModel viewItem = new ThreadModel();
                    if (existingItem == null)
                    {
                        viewItem.IDThread = thread.IdThread;
                        viewItem.Caption = thread.Caption;
                        viewItem.IDProcess = thread.IDProcess;
                        viewItem.Name = thread.Name;
                        viewItem.Description = thread.Description;
                        viewItem.StartAddress = thread.StartAddress;
                        PrimaryViewItems.Add(viewItem);
                    }
                    else
                    {
                        viewItem = existingItem;
                    }
                    // The rate uses the previous raw count and timestamp stored on the row, so it
                    // must run before those are overwritten. 10,000,000 is the number of
                    // 100-nanosecond units in a second, which matches the Sys100NS timestamps.
                    viewItem.ContextSwitchesPerSec =
                        MSPerformanceAlgorithms.CalculatePerfCounter(thread.ContextSwitchesPerSec, thread.TimestampSys100Ns,
                                        viewItem.ContextSwitchesPerSecRaw, viewItem.TimestampSys100Ns, 10000000);
                    viewItem.ContextSwitchesPerSecRaw = thread.ContextSwitchesPerSec;
                    viewItem.ContextSwitchesPerSecFormatted = viewItem.ContextSwitchesPerSec.ToString("#,##0");
                    viewItem.PriorityDescription = ProcessController.GetProcessPriority(thread.PriorityBase).ToDescription();
                    viewItem.PriorityBase = thread.PriorityBase;
                    viewItem.PriorityCurrentDescription = ProcessController.GetProcessPriority(thread.PriorityCurrent).ToDescription();
                    viewItem.PriorityCurrent = thread.PriorityCurrent;
                    viewItem.ThreadStateDescription = ((Enums.ThreadStateType)thread.ThreadState).ToDescription();
                    viewItem.ThreadStateTooltip = ((Enums.ThreadStateTooltipType)thread.ThreadState).ToDescription();
                    viewItem.ThreadState = thread.ThreadState;
                    viewItem.ThreadWaitReason = thread.ThreadWaitReason;
                    // A wait reason is shown only when the state equals System.Diagnostics
                    // ThreadState.Wait; otherwise the description is empty.
                    viewItem.ThreadWaitReasonDescription = thread.ThreadState == (int)ThreadState.Wait ? GetThreadWaitReason(thread.ThreadWaitReason).ToString() : "";
                    ProcessController.SetElapsedTime(thread, viewItem);
                    // The setters receive the row and the logical processor count. At this point
                    // the row still holds the previous sample's timestamp, because it is written
                    // only after all three setters.
                    ProcessController.SetPercentPrivilegedTime(thread.PercentPrivilegedTime, thread.TimestampSys100Ns, viewItem, logicalProcCount);
                    totalPrivCPU += viewItem.PercentPrivilegedTime;
                    ProcessController.SetPercentUserTime(thread.PercentUserTime, thread.TimestampSys100Ns, viewItem, logicalProcCount);
                    totalUserCPU += viewItem.PercentUserTime;
                    ProcessController.SetPercentProcessorTime(thread.PercentProcessorTime, thread.TimestampSys100Ns, viewItem, logicalProcCount);
                    _totalCPU += viewItem.PercentProcessorTime;
                    // Stored last, so it becomes the previous timestamp for the next refresh.
                    viewItem.TimestampSys100Ns = thread.TimestampSys100Ns;
                    viewItem.IsActive = true;
                }
                catch { }
            }
            DeleteInactiveItems();
            base.ProcessData();
        }
        /// <summary>
        /// Maps a numeric wait reason to ThreadWaitReason. Values 0 to 6 and 7 to 13 map to the
        /// same seven reasons in order, so 2 and 9 both give PageIn. Values 14 to 19 map one to
        /// one, and anything else gives Unknown.
        /// </summary>
        private static ThreadWaitReason GetThreadWaitReason(int value)
        {
            switch (value)
            {
                case 0:
                case 7:
                    return ThreadWaitReason.Executive;

                case 1:
                case 8:
                    return ThreadWaitReason.FreePage;

                case 2:
                case 9:
                    return ThreadWaitReason.PageIn;

                case 3:
                case 10:
                    return ThreadWaitReason.SystemAllocation;

                case 4:
                case 11:
                    return ThreadWaitReason.ExecutionDelay;

                case 5:
                case 12:
                    return ThreadWaitReason.Suspended;

                case 6:
                case 13:
                    return ThreadWaitReason.UserRequest;

                case 14:
                    return ThreadWaitReason.EventPairHigh;

                case 15:
                    return ThreadWaitReason.EventPairLow;

                case 16:
                    return ThreadWaitReason.LpcReceive;

                case 17:
                    return ThreadWaitReason.LpcReply;

                case 18:
                    return ThreadWaitReason.VirtualMemory;

                case 19:
                    return ThreadWaitReason.PageOut;
                default:
                    return ThreadWaitReason.Unknown;
            }
        }
        #endregion
    }
}
