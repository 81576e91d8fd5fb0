/*
 * Context menu actions for processes, reached through one ProcessMenuCommand. Several actions have
 * a matching bool Can method, and EndProcess and EndProcessTree share CanKillProcesses.
 */
using WindowsDashboard.Modules.Processes.Commands;
using WindowsDashboard.Modules.Processes.ViewModels;

namespace WindowsDashboard.Modules.Processes.Models
{
	public interface IProcessContextMenu
	{
		#region Public Properties

		ProcessMenuCommand ProcessMenuCommand { get; }

		#endregion

		#region Public Methods

		#region Commands

		void ListProcesses();

		bool CanListProcesses();

		void EndProcess();

		void EndProcessTree();

		bool CanKillProcesses();

		void ShowProcessorAffinity();

		bool CanShowProcessorAffinity();

		/// <summary>
		/// AttachDebugger has no Can method of its own; AllowAdvancedMenuOptions is the only bool
		/// check beside it.
		/// </summary>
		void AttachDebugger();

		#region Debugger

		bool AllowAdvancedMenuOptions();

		#endregion
		#region Task

		void ExecuteTask();

		#endregion
		void OpenFileLocation();

		void ShowFileProperties();

		void SearchOnline();

		#endregion

		#endregion
	}
}
