/*
 * Drives the networking screen, which keeps one history graph per network adapter and shows the
 * selected adapter's graph beside a usage meter. SetEvents runs from the constructor. It wires the
 * resize, build-completed and update handlers, then starts the view model's build. On each update,
 * UpdateGraphData creates any missing graphs and adds a timestamped point to every adapter's
 * graph. UpdateCurrentGraphFromModel then redraws only the current item's graph, meter and
 * tooltip. SelectGraph puts the chosen graph into the placeholder panel by matching the graph ID,
 * which is the adapter ID.
 */
using System;
using System.Linq;
using FirstFloor.ModernUI.Windows.Controls;
using Prisarex.UI.Graphs.Models;
using Prisarex.UI.Graphs.Views;
using WindowsDashboard.Modules.Networking.Models;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WindowsDashboard.Modules.Networking.ViewModels;

namespace WindowsDashboard.Modules.Networking.Views
{
    /// <summary>
    /// Interaction logic for NetworkingView.xaml
    /// </summary>
    public sealed partial class NetworkingView
    {
        /// <summary>
        /// Read before InitializeComponent; only its AllowAliasing flag is used, when graphs are
        /// built and when they are redrawn.
        /// </summary>
        private readonly UserSettings _userSettings;
        private readonly ControlTemplate _styleStandardProgressRed;
        private readonly ControlTemplate _styleStandardProgressGold;

        /// <inheritdoc />
        public NetworkingView()
        {
            _userSettings = App.UserSettings;

            InitializeComponent();

            var app = System.Windows.Application.Current;
            // The templates are fetched once, after InitializeComponent; the as cast leaves a
            // field null if the resource is absent or is not a ControlTemplate.
            _styleStandardProgressRed = app.FindResource("StandardProgressRed") as ControlTemplate;
            _styleStandardProgressGold = app.FindResource("StandardProgressGold") as ControlTemplate;

            SetEvents();
        }

        /// <inheritdoc />
        protected override void SetEvents()
        {
            // Without a NetworkingViewModel this returns before base.SetEvents, so no handlers are
            // attached and no build is started.
            if (!(ViewModel is NetworkingViewModel vm)) return;
            
            base.SetEvents();

            SetDataGridEvents(ContentGrid);

            // The item is read at each resize, so the graph hidden is that of the item selected
            // now.
            SizeChanged += (a, b) =>
            {
                var current = vm.CurrentViewItem;
                if (current?.Graph == null) return;
                // The hidden graph comes back only on a later update, when
                // UpdateCurrentGraphFromModel finds that it has a non-zero ActualHeight.
                current.Graph.HideGraph("Rendering Graph...");
            };

            ViewModel.BuildCompleted += (a, b) =>
            {
                vm.FirstSort(ContentGrid.Columns.First(), ListSortDirection.Descending);
                // Graphs are created here, so this must come before SelectGraph, which can find an
                // item only through its graph's ID.
                UpdateGraphData();
                
                try
                {
                    // Prefers the first item whose Utilization is not -1. First throws on an empty
                    // list, and Graph is null for an empty-GUID adapter; the catch absorbs either,
                    // leaving no graph selected.
                    vm.CurrentViewItem = vm.PrimaryViewItems.FirstOrDefault(_ => !_.Utilization.Equals(-1)) ?? vm.PrimaryViewItems.First();
                    SelectGraph(vm.CurrentViewItem.Graph.ID);
                }
                catch { /* noop */ }
            };

            ViewModel.Updated += (a, b) =>
            {
                UpdateGraphData();
                // Every adapter's graph gets a point, but only the current item's graph, meter and
                // tooltip are redrawn.
                UpdateCurrentGraphFromModel(vm.CurrentViewItem);
            };

            // Starts the build with a two-second refresh; it runs only after all handlers
            // above are attached, so BuildCompleted is not missed.
            ViewModel.BuildUI((long)Enums.UpdateSpeedType.TwoSeconds, false);
        }

        /// <inheritdoc />
        protected override void SetDataGridEvents(DataGrid grid)
        {
            base.SetDataGridEvents(grid);
            grid.SelectionChanged += (a, b) =>
            {
                if (ViewModel.CurrentViewItem == null) return;
                // AdapterId is the ID that BuildNetworkGraph gives each graph, and SelectGraph
                // matches on that ID.
                SelectGraph(ViewModel.CurrentViewItem.AdapterId);
            };
        }

        private void UpdateGraphData()
        {
            if (!(ViewModel is NetworkingViewModel vm)) return;
            if (vm.PrimaryViewItems == null || !vm.PrimaryViewItems.Any()) return;
            
            // One timestamp is taken per pass, so the points that all adapters get from the same
            // update share it.
            var timestamp = DateTime.Now;

            foreach (var item in vm.PrimaryViewItems)
            {
                // Graphs are created lazily, and an empty-GUID adapter gets null here, so it
                // receives no points.
                if (item.Graph == null) item.Graph = BuildNetworkGraph(item.AdapterId);
                // An item whose Utilization is -1 still gets a graph but no point; the series key
                // is the same name as the data map added in BuildNetworkGraph.
                if (!item.Utilization.Equals(-1))
                    item.Graph?.AddDataPoint("Network Statistics", new DataPoint(
                        timestamp.ToString("MM/dd/yyyy hh:mm:ss tt zzz"), item.BytesTotalPerSecCalculated,
                        item.UtilizationPercentage, timestamp));
            }
        }

        private void UpdateCurrentGraphFromModel(INetworkingModel current)
        {
            if (current == null) return;
            if (!(ViewModel is NetworkingViewModel vm)) return;

            var netGraph = current.Graph;
            if (netGraph == null) return;

            // && binds tighter than ||, so this is "(none)" speed OR (status neither Connected nor
            // AuthenticationSucceeded, and empty adapter id).
            if (string.Equals(current.SpeedFormatted, "(none)") ||
                current.NetConnectionStatus != (int)Enums.NetworkStatus.Connected &&
                current.NetConnectionStatus != (int)Enums.NetworkStatus.AuthenticationSucceeded &&
                current.AdapterId == Guid.Empty.ToString())
            {
                // For example, a disconnected adapter with a real ID and a speed other than
                // "(none)" stays visible, while any adapter whose speed is "(none)" is hidden.
                netGraph.HideGraph("Graph data not available");
                PrgNetworkMeter.ProgressText = "(none)";
                return;
            }

            var now = DateTime.Now;
            var timestamp = $"{now.ToLongDateString()}, {now.ToLongTimeString()}";
            var tip = $"Current Reading ({current.Name}):\n" +
                      $"({timestamp})\n\n" +
                      $"Utilized:    {current.UtilizationRatio} ({current.UtilizationPercentageFormatted})";

            PrgNetworkMeter.Update("Network Usage", current.UtilizationPercentage);
            PrgNetworkMeter.ProgressText = current.UtilizationPercentageFormatted;
            // Above 75 the meter uses the red template, otherwise the gold one: 80 gives red, and
            // exactly 75 gives gold.
            var progress = current.UtilizationPercentage > 75
                            ? _styleStandardProgressRed
                            : _styleStandardProgressGold;
            PrgNetworkMeter.UpdateTemplate("Network Usage", progress);
            PrgNetworkMeter.ToolTipText = tip;

            // Scaling is recomputed first, so MaxYValue reflects the latest data before it is
            // copied to the graph.
            vm.SetGraphScaling();

            netGraph.MaxY = vm.MaxYValue;

            if (vm.UITimer != null)
            {
                // Rounded up to whole seconds: an interval of 1.5 s shows as 2, and 2 s stays 2.
                var interval = Convert.ToInt32(Math.Ceiling(vm.UITimer.Interval.TotalSeconds));
                netGraph.HeaderTitle = $"Network Usage History (Refresh interval: {interval} second(s))";
            }
            
            netGraph.UpdateGraph(_userSettings.AllowAliasing);
            netGraph.ToolTipText = tip;
            // A graph with no laid-out height stays hidden until a later update finds that it has
            // one.
            if (netGraph.ActualHeight > 0) netGraph.ShowGraph();
        }

        private HistoricGraphControl BuildNetworkGraph(string identifier)
        {
            // An empty-GUID identifier gets no graph, so such items never receive points and can
            // never be selected.
            if (identifier == Guid.Empty.ToString()) return null;
            if (!(ViewModel is NetworkingViewModel)) return null;
            var graph = new HistoricGraphControl
            {
                ID = identifier,
                HeaderTitle = "Network Statistics",
                ScrollPadding = 0,
                HorizontalCellCount = 78,
                VerticalCellCount = 12,
                GraphMargin = 2,
                GraphGridMargin = 2,
                CanFillGraph = true,
                ShowYaxisLabel = true,
            };
            graph.Build(_userSettings.AllowAliasing);
            // The map name is the same key that UpdateGraphData passes to AddDataPoint.
            graph.AddDataMap("Network Statistics", "Timestamp", "Total Bytes/s", Color.FromArgb(255, 255, 204, 0), 1.6);
            return graph;
        }

        private void SelectGraph(string identifier)
        {
            if (identifier == Guid.Empty.ToString()) return;
            if (!(ViewModel is NetworkingViewModel vm)) return;

            // An item with no graph (empty-GUID adapter, or not yet built) never matches.
            var current = vm.PrimaryViewItems.FirstOrDefault(_ => _.Graph?.ID == identifier);
            if (current == null) return;

            // The panel holds one graph at a time; clearing it first also detaches a graph that is
            // being re-selected, since a WPF element can have only one parent panel.
            NetworkHistGraphPlaceHolder.Children.Clear();
            NetworkHistGraphPlaceHolder.Children.Add(current.Graph);
            UpdateCurrentGraphFromModel(current);
        }
    }
}
