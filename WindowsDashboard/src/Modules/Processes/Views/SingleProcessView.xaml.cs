/*
 * Shows CPU usage for the selected process as a history graph and a progress meter. The
 * constructor finds this view's entry in the dispatcher's process modules, fetches a view model
 * from the dispatcher, and links module, view and view model to one another. SetEvents hooks the
 * view model's Updated event to UpdateGraphs and starts the build at the process update interval.
 * Each update appends processor and privileged time points, but the visible controls redraw only
 * on the first load or while the control has focus.
 */
#region Directives

using System;
using System.Windows;
using System.Windows.Controls;
using Prisarex.UI.Graphs.Models;
using WindowsDashboard.Helpers;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.Processes.ViewModels;
using WindowsDashboard.Shell.ViewModels;
using Prisarex.UI.Graphs.Views;

#endregion

namespace WindowsDashboard.Modules.Processes.Views
{
	public sealed partial class SingleProcessView
	{
		private readonly GlobalMembers _globals;
		private readonly UserSettings _userSettings;

		public SingleProcessView()
		{
			_globals = App.GlobalMembers;
			_userSettings = App.UserSettings;

			//Make sure all of the properties are set for this module and also give it a unique ViewModel for this View
			IShellViewModel dispatcher = _globals.Dispatcher;
			// With no matching module, ViewModel is never set, so SetEvents returns early and the
			// view receives no updates.
			var module = Array.Find(dispatcher.ProcessModules, x => x.ViewType == GetType());
			if (module != null)
			{
				var model = dispatcher.GetInstance<ISingleProcessViewModel>() as ISingleProcessViewModel;
				ViewModel = model;
				module.View = this;
				module.ViewModel = model;
			}

			InitializeComponent();
			SetEvents();
		}

		//The Model comes from the CompositionRoot
		protected override void SetEvents()
		{
			//This is the case that this View is not in the Shell's ProcessModules Array but in the Loaded Documents section
			if (!(ViewModel is ISingleProcessViewModel vm))
				return;

			base.SetEvents();

			ViewModel.Updated += (a, b) => UpdateGraphs();
			// Hides the history graph while resizing. The redraw callback in UpdateGraphs shows it
			// again on the next update.
			SizeChanged += (a, b) => { CpuHistoricGraph?.HideGraph("Rendering Graph..."); };

			ViewModel.BuildUI(_globals.ProcessUpdateSpeed);
		}

		private void UpdateGraphs()
		{
			var vm = ViewModel as ISingleProcessViewModel;
			var process = vm?.CurrentViewItem;
			if (process == null)
				return;

			Application app = Application.Current;
			string key;

			double cpuProcessorTime = process.PercentProcessorTime;
			double cpuPrivilegedTime = process.PercentPrivilegedTime;

			var now = DateTime.Now;
			// This timestamp labels the data points; nowLong is used only in the tooltip text.
			string nowShort = now.ToString("MM/dd/yyyy hh:mm:ss tt zzz");
			string nowLong = $"{now.ToLongDateString()}, {now.ToLongTimeString()}";

			// Update GRAPH Controls
			HistoricGraphControl historicGraph = CpuHistoricGraph;
			ProgressMeterControl graph = CpuProgressMeter;

			// Points are added before the focus check, so the history keeps recording while the
			// view is not in focus.
			historicGraph.AddDataPoint("Processor Time", new DataPoint(nowShort, cpuProcessorTime, cpuProcessorTime));
			historicGraph.AddDataPoint("Privileged Time", new DataPoint(nowShort, cpuPrivilegedTime, cpuPrivilegedTime));

			// Only refresh the visible controls when in focus or on the first load
			if (!vm.IsControlInFocus && !vm.IsFirstLoad)
				return;

			graph.Update("Processor Time", cpuProcessorTime);
			// The limit is inclusive: 75 stays green and 75.1 turns red. Only the processor time
			// bar changes template.
			key = cpuProcessorTime <= 75 ? "StandardProgressGreen" : "StandardProgressRed";
			graph.UpdateTemplate("Processor Time", app.FindResource(key) as ControlTemplate);
			graph.ProgressText = $"{StringHelper.FormatPrecision(cpuProcessorTime, _userSettings.FloatingPoint)}%";
			graph.Update("Privileged Time", cpuPrivilegedTime);

			historicGraph.ScrollPadding = 1;
			historicGraph.UpdateGraph(_userSettings.AllowAliasing, () =>
			{
				// The interval in milliseconds is divided as an integer. For example, 1500 shows
				// as 1 second and 500 shows as 0.
				historicGraph.HeaderTitle = $"CPU Usage History (Refresh interval: {_globals.ProcessUpdateSpeed / 1000} second(s))";

				var sb = new System.Text.StringBuilder();
				sb.Append($"Current Reading:\n");
				sb.AppendFormat("({0})\n\n", nowLong);
				sb.AppendFormat("Percent {0}:  {1}%\n", "Processor Time", cpuProcessorTime);
				sb.AppendFormat("Percent {0}:  {1}%", "Privileged Time", cpuPrivilegedTime);

				historicGraph.ToolTipText = sb.ToString();
				graph.ToolTipText = sb.ToString();

				historicGraph.ShowGraph();
			});
		}
	}
}
