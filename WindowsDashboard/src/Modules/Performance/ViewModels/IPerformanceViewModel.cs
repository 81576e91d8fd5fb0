/*
 * Performance module view model contract: CPU graph layout state and its menu, an update speed
 * menu, status bar texts, and commands for opening the resource monitor and changing the layout.
 * The CpuLayoutMenuUpdated event comes with a public OnCpuLayoutMenuUpdated method that takes the
 * same sender and EventArgs.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Prisarex.Extensions.Models;
using WindowsDashboard.Controls.Menu.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Performance.Commands;
using WindowsDashboard.Modules.Performance.Models;

namespace WindowsDashboard.Modules.Performance.ViewModels
{
	public interface IPerformanceViewModel : IModuleViewModelBase<IPerformanceModel>, IContentViewModelBase
	{
		#region Public Properties

		string CPUGraphGroupBoxHeader { get; set; }

		bool ShowAllCPUs { get; set; }

		int MaxGraphsPerRow { get; set; }

		IObservableCollectionEx<IMenuItemModel> CpuLayoutMenuItems { get; set; }

		/// <summary>
		/// CurrentGraphSetting holds one PerformanceGraphSetting value; ShowAllCPUs and
		/// MaxGraphsPerRow are separate settable members with no link declared here.
		/// </summary>
		PerformanceGraphSetting CurrentGraphSetting { get; set; }

		ObservableCollection<MenuItem> MenuSpeedMenuItems { get; set; }

		Action<int> UpdateMenuSpeed { get; }

		#region Commands

		PerformanceCommand OpenRMCommand { get; set; }

		MenuLayoutCommand MenuLayoutCommand { get; set; }

		#endregion
		#region Status bar

		int CpuCount { get; set; }

		string StatusBarCPUText { get; set; }

		string StatusBarCommitChargeText { get; set; }

		string StatusBarPhysicalMemoryText { get; set; }

		bool ShowResourceMonitor { get; set; }

		#endregion

		#endregion

		#region Public Methods

		void SetCpuLayoutMenuItems();

		void UpdateGraphProperties();

		void UpdateCPULayoutMenu();

		void OpenResourceMonitor();

		#region Events

		event EventHandler CpuLayoutMenuUpdated;

		void OnCpuLayoutMenuUpdated(object sender, EventArgs e);

		#endregion

		#endregion
	}
}
