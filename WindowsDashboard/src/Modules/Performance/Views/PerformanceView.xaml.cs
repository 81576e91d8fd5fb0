/*
 * Code-behind for a performance page that shows CPU and memory readings as progress meters and
 * history graphs. The constructor keeps the user settings, looks up four progress templates from
 * application resources, then wires view-model events and asks the view model to build its UI at a
 * two-second update speed. Each Updated event runs UpdateGraphs. It refreshes meters and tooltips
 * only when the control is in focus or on first load, but it feeds the CPU graph control and
 * appends memory data points on every tick. Build and CPU-layout-menu events rebuild the CPU grid,
 * and resizing hides the graphs.
 */
using FirstFloor.ModernUI.Windows.Controls;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Performance.ViewModels;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Prisarex.Controllers;
using Prisarex.UI.Graphs.Models;

namespace WindowsDashboard.Modules.Performance.Views
{
    public sealed partial class PerformanceView
    {
        private readonly UserSettings _userSettings;
        /// <summary>
        /// Templates are looked up once. The red one replaces the per-meter colour once a reading
        /// passes 75%. The `as` casts leave a field null if the resource is not a ControlTemplate.
        /// </summary>
        private readonly ControlTemplate _styleStandardProgressGreen;
        private readonly ControlTemplate _styleStandardProgressRed;
        private readonly ControlTemplate _styleStandardProgressGold;
        private readonly ControlTemplate _styleStandardProgressViolet;
        /// <summary>
        /// The bare executable name goes to ExecuteProcess with the system directory as its working
        /// folder. The full path is built only for the existence check.
        /// </summary>
        private const string ResourceMonitorExe = @"resmon.exe";
        private const string ProcessorTimeCaption = @"Percent Processor Time";
        private const string ProcessorTimeGraphCaption = @"Processor Time";
        private const string PrivilegedTimeCaption = @"Percent Privileged Time";
        private const string PrivilegedTimeGraphCaption = @"Privileged Time";
        private const string PhysicalMemoryGraphCaption = @"Phy. Memory";
        private const string PhysicalMemoryCaption = @"Physical Memory";
        private const string CommitChargeCaption = @"Commit Charge";

        public PerformanceView()
        {
            // Kept so UpdateGraphs can pass AllowAliasing to the memory graph on each redraw.
            _userSettings = App.UserSettings;

            // Must run before SetEvents, because the handlers and the initial BuildUI reach named
            // elements such as CPUGraphCtrl and MemoryHistGraph that it creates.
            InitializeComponent();

            var app = Application.Current; // Get the global application

            // Get the resources
            _styleStandardProgressGreen = app.FindResource("StandardProgressGreen") as ControlTemplate;
            _styleStandardProgressRed = app.FindResource("StandardProgressRed") as ControlTemplate;
            _styleStandardProgressGold = app.FindResource("StandardProgressGold") as ControlTemplate;
            _styleStandardProgressViolet = app.FindResource("StandardProgressViolet") as ControlTemplate;

            // Set the events
            SetEvents();
        }

        public void OpenResourceMonitor()
        {
            // For example, a system directory of C:\Windows\system32 gives
            // C:\Windows\system32\resmon.exe.
            var resMon = $@"{Environment.SystemDirectory}\{ResourceMonitorExe}";

            if (File.Exists(resMon))
            {
                // Let's go for it
                ProcessController.ExecuteProcess(ResourceMonitorExe, "", Environment.SystemDirectory, false);
            }
            else
            {
                // Shown instead of launching, so a missing Resource Monitor produces a dialog
                // rather than a failed process start.
                ModernDialog.ShowMessage(
                    @"There was a problem executing this path:" + "\n\n" +
                    @"The path to the Resource Monitor does not exist!" + "\n",
                    "Not going to happen",
                    MessageBoxButton.OK
                );
            }
        }

        public void HideAllGraphs()
        {
            // The named graph controls are null until InitializeComponent has run. If the CPU
            // graph is missing, the memory graph is skipped as well.
            if (CPUGraphCtrl == null) return;

            // Hide our CPU User Control Graphs
            CPUGraphCtrl.HideAllGraphs();

            // Hide our Memory Graph
            MemoryHistGraph?.HideGraph("Rendering Graph...");
        }

        public void SetCpuLayout()
        {
            // Does nothing unless the view model is a PerformanceViewModel. The grid is rebuilt
            // before the view model refreshes its layout menu.
            if (!(ViewModel is PerformanceViewModel viewModel)) return;

            UpdateAllCpuGraphs();

            viewModel.UpdateCPULayoutMenu();

        }

        protected override void SetEvents()
        {

            // With any other view model this returns before base.SetEvents, so no base events are
            // wired either.
            var viewModel = ViewModel as PerformanceViewModel;
            if (viewModel == null) return;

            // Call base events firest so, we have our time settings!
            base.SetEvents();

            // The graphs stay hidden after a resize until the UpdateGraph callback in UpdateGraphs
            // shows the memory graph again once it has height.
            SizeChanged += (sender, e) =>
            {
                HideAllGraphs();
            };

            // Build and a layout-menu change both end in SetCpuLayout, which rebuilds the CPU
            // grid.
            viewModel.Build += (sender, e) =>
            {
                SetCpuLayout();
            };

            viewModel.Updated += (sender, e) =>
            {
                UpdateGraphs();
            };

            viewModel.CpuLayoutMenuUpdated += (sender, e) =>
            {
                SetCpuLayout();
            };

            // Build
            ViewModel.BuildUI((long)Enums.UpdateSpeedType.TwoSeconds, false);

        }

        /// <summary>
        /// The refresh interval is the timer interval rounded up to whole seconds, so 1.5 s shows
        /// as 2. Without a timer it falls back to 1.
        /// </summary>
        private void UpdateGraphs()
        {
            var viewModel = ViewModel as PerformanceViewModel;
            if (viewModel == null) return;

            // Grab the date so we can use it for all graphs, etc.
            var now = DateTime.Now;

            // Format now date
            var nowLong = $@"{now.ToLongDateString()}, {now.ToLongTimeString()}";

            // Interval
            var interval = viewModel.UITimer != null
                ? Convert.ToInt32(Math.Ceiling(viewModel.UITimer.Interval.TotalSeconds))
                : 1;

            // Current Model to Graph / Display
            var current = viewModel.CurrentViewItem;

            // Meters and tooltips are skipped while the page is out of focus, except on the first
            // load, so hidden controls are not restyled each tick.
            if (viewModel.IsControlInFocus || viewModel.IsFirstLoad)
            {
                var allProcessor = current.AllProcessors;

                // With no all-processor reading, the CPU meter and group header keep their old
                // values, but the null still reaches CPUGraphCtrl.Update below.
                if (allProcessor != null)
                {
                    // Update our CPU Progress Bar for All CPU's
                    CPUProgressMeter.Update(ProcessorTimeGraphCaption,
                        allProcessor.PercentProcessorTime);
                    // The comparison is strict: 75 stays green and 75.1 turns red.
                    var styleCpuProg = allProcessor.PercentProcessorTime > 75
                        ? _styleStandardProgressRed
                        : _styleStandardProgressGreen;
                    CPUProgressMeter.UpdateTemplate(ProcessorTimeGraphCaption, styleCpuProg);
                    CPUProgressMeter.ProgressText = $"{allProcessor.PercentProcessorTimeFormatted}%";
                    // Privileged time is the meter's second bar and keeps its current template.
                    CPUProgressMeter.Update(PrivilegedTimeGraphCaption,
                        allProcessor.PercentPrivilegedTime);
                    var allCpuTooltip = "Current Reading (All CPU's):\n" +
                                        $"({nowLong})\n\n" +
                                        $"{ProcessorTimeCaption}:  {allProcessor.PercentProcessorTimeFormatted}%\n" +
                                        $"{PrivilegedTimeCaption}:  {allProcessor.PercentPrivilegedTimeFormatted}%";
                    CPUProgressMeter.ToolTipText = allCpuTooltip;

                    // Cpu Group Header
                    viewModel.CPUGraphGroupBoxHeader =
                        $"CPU Usage History (Refresh interval: {interval} second(s))";
                }
            }

            // Runs on every tick. The focus flag is passed on so the graph control can record
            // history while the page is not shown.
            CPUGraphCtrl.Update(current.AllProcessors, current.LogicalProcessors, viewModel.IsControlInFocus);

            if (viewModel.IsControlInFocus || viewModel.IsFirstLoad)
            {
                // Update our Memory Progress Bar
                MemoryCommitProgressMeter.Update(CommitChargeCaption,
                    current.CommittedBytesUsedPercent);
                MemoryCommitProgressMeter.ProgressText = current.CommittedBytesUsed;
                // Same 75% threshold, with gold as the normal colour for commit charge.
                var styleCommitMemProg = current.CommittedBytesUsedPercent > 75
                    ? _styleStandardProgressRed
                    : _styleStandardProgressGold;
                MemoryCommitProgressMeter.UpdateTemplate(CommitChargeCaption, styleCommitMemProg);
                MemoryCommitProgressMeter.ToolTipText =
                    $"Current Reading ({CommitChargeCaption}):\n" +
                    $"({nowLong})\n\n" +
                    $"{current.CommittedBytesFormatted} ({current.CommittedBytesUsedPercent.ToString("0.0")}%)";

                // Update our Memory Progress Bar for Physical Memory
                MemoryPhysicalProgressMeter.Update(PhysicalMemoryGraphCaption,
                    current.PhysicalMemoryUsedPercent);
                MemoryPhysicalProgressMeter.ProgressText = current.PhysicalMemoryUsed;
                // Violet is the normal colour for physical memory.
                var stylePhysicalMemProg = current.PhysicalMemoryUsedPercent > 75
                    ? _styleStandardProgressRed
                    : _styleStandardProgressViolet;
                MemoryPhysicalProgressMeter.UpdateTemplate(PhysicalMemoryGraphCaption, stylePhysicalMemProg);
                MemoryPhysicalProgressMeter.ToolTipText =
                    $"Current Reading ({PhysicalMemoryCaption}):\n" +
                    $"({nowLong})\n\n" +
                    $"{current.PhysicalMemoryFormatted} ({current.PhysicalMemoryUsedPercent.ToString("0.0")}%)";
            }

            // Now update our memory graph
            MemoryHistGraph.AddDataPoint(CommitChargeCaption,
                new DataPoint(now.ToString("MM/dd/yyyy hh:mm:ss tt zzz"), current.CommittedBytes, current.CommittedBytesUsedPercent));
            // Both points share one timestamp format: 12-hour time with AM/PM and the UTC offset.
            // The physical series plots PhysicalMemoryUsedPercentOfCommit, not the percentage
            // shown on the physical meter.
            MemoryHistGraph.AddDataPoint(PhysicalMemoryCaption,
                new DataPoint(now.ToString("MM/dd/yyyy hh:mm:ss tt zzz"), current.PhysicalMemory, current.PhysicalMemoryUsedPercentOfCommit));

            // Data points are appended before this check, so history keeps growing while the page
            // is unfocused and only the redraw is skipped.
            if (!viewModel.IsControlInFocus && !viewModel.IsFirstLoad) return;

            MemoryHistGraph.ScrollPadding = 1;
            // The callback updates the header and tooltip with this tick's values and interval.
            MemoryHistGraph.UpdateGraph(_userSettings.AllowAliasing, () =>
            {
                MemoryHistGraph.HeaderTitle =
                    $"Memory Usage History (Refresh interval: {interval} second(s))";
                MemoryHistGraph.ToolTipText =
                    $"Current Reading (All Memory):\n" +
                    $"({nowLong})\n\n" +
                    $"{ CommitChargeCaption }:    {current.CommittedBytesFormatted} " +
                    $"({current.CommittedBytesUsedPercent.ToString("0.0")}%)\n" +
                    $"{PhysicalMemoryCaption}:  {current.PhysicalMemoryFormatted} " +
                    $"({current.PhysicalMemoryUsedPercent.ToString("0.0")}%)";

                // Only show the graph once it has room to render
                if (MemoryHistGraph.ActualHeight > 0)
                {
                    // A zero ActualHeight, for example while the control is collapsed, leaves the
                    // graph hidden until a later tick.
                    MemoryHistGraph.ShowGraph();
                }
            });
        }

        /// <summary>
        /// Returns while the page is unfocused, so a layout change made then is not applied by this
        /// call.
        /// </summary>
        private void UpdateAllCpuGraphs()
        {
            var viewModel = ViewModel as PerformanceViewModel;
            if (viewModel == null) return;

            if (!viewModel.IsControlInFocus) return;

            // Hide our graphs, since we are resetting the layout
            CPUGraphCtrl.HideAllGraphs();

            // Update graphs & recreate our layout
            CPUGraphCtrl.ShowAllCPUs = viewModel.ShowAllCPUs;
            CPUGraphCtrl.MaxGraphsPerRow = viewModel.MaxGraphsPerRow;
            // ShowAllCPUs and MaxGraphsPerRow are set first so the rebuilt grid uses the view
            // model's current choices.
            CPUGraphCtrl.ResetGridLayout();
        }
    }
}
