/*
 * Main process module view model contract: it joins the module base over IProcessModel with the
 * context menu actions of IProcessContextMenu. It adds column definitions, category, priority and
 * process menus, status bar texts and commands. Each of its three events, ProcessSelected,
 * DeletePressed and SetColumnsEvent, comes with a public On method of the same EventHandler
 * signature.
 */
using System;
using System.Collections.Generic;
using Prisarex.Extensions.Models;
using static Prisarex.Models.Enums;
using WindowsDashboard.Controls.Menu.Models;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Commands;
using WindowsDashboard.Modules.Processes.Models;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	#region Namespaces

	#endregion

	public interface IProcessesViewModel : IModuleViewModelBase<IProcessModel>, IContentViewModelBase, IProcessContextMenu
	{
		#region Public Properties

		#region Columns

		/// <summary>
		/// ColumnItems has only a getter, but because it is an IList, callers can still add or
		/// remove its items.
		/// </summary>
		IList<IProcessColumnModel> ColumnItems { get; }

		#endregion

		#region Menu

		IObservableCollectionEx<IMenuItemModel> MenuSelectCategoryItems { get; }

		Action<int> UpdateMenuSpeed { get; }

		IObservableCollectionEx<IMenuItemModel> ProcessPriorityMenuItems { get; }

		IObservableCollectionEx<IMenuItemModel> ProcessMenuItems { get; }

		#endregion

		#region Status bar

		string StatusBarMemoryText { get; set; }

		string StatusBarCPUText { get; set; }

		#endregion

		#region Commands

		OpenPropertiesCommand<IProcessModel> OpenPropertiesCommand { get; }

		ProcessPriorityCommand ProcessPriorityCommand { get; }

		MenuSelectCategoryCommand MenuSelectCategoryCommand { get; }

		#endregion

		#endregion

		#region Public Methods

		void GoToProcess(int procId);

		void UpdateSearcherQuery(IProcessColumnModel item, bool isActive);

		/// <summary>
		/// InitializeColumns, PrepareDataGridColumns and SetColumnSelectionMenu are separate calls,
		/// and the interface states no order between them.
		/// </summary>
		void InitializeColumns();

		void PrepareDataGridColumns();

		void SetColumnSelectionMenu();

		void SetMenuSelectCategoryItem(IProcessColumnModel item);


		/// <summary>
		/// Takes a SetProcessPriority value imported through the static using of
		/// Prisarex.Models.Enums.
		/// </summary>
		void SetProcessPriority(SetProcessPriority priority);


		#region View Menu

		void UpdatePriorityMenu();

		#endregion

		#region Events

		#region Process Selected

		event EventHandler ProcessSelected;

		void OnProcessSelected(object sender, EventArgs e);

		#endregion

		#region Delete Pressed

		event EventHandler DeletePressed;

		void OnDeletePressed(object sender, EventArgs e);

		#endregion

		#region SetColumnsEvent

		event EventHandler SetColumnsEvent;

		void OnSetColumnsEvent(object sender, EventArgs e);

		#endregion

		#endregion

		#endregion
	}
}
