/*
 * Lists the modules loaded into the selected process and keeps one row per module, keyed by base
 * address, with a size formatted from user settings. InitializeBuildComponents saves the process
 * id. ProcessData refreshes the rows, but only on the first load or while the control has focus.
 * The class also answers the process context menu. Its file actions use the current row's path:
 * opening its folder, showing its shell properties dialogue, or searching the web for its file
 * name.
 */
#region Directives

using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Prisarex.NativeMethods.Extensions.Processes;
using Prisarex.NativeMethods.Extensions.Shell;
using Prisarex.Extensions.MVVM;
using WindowsDashboard.Helpers;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Commands;
using WindowsDashboard.Modules.Processes.Controllers;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Shell.ViewModels;

#endregion

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	public class ProcessModuleViewModel :
		ModuleViewModelBase<IProcessModule>, IProcessModuleViewModel, IProcessContextMenu
	{
		private readonly GlobalMembers _globals;
		private readonly UserSettings _userSettings;
		private int _pid;

		public ProcessModuleViewModel(ILoggingService loggingService, IShellViewModel dispatcher) : base(loggingService, dispatcher)
		{
			_globals = App.GlobalMembers;
			_userSettings = App.UserSettings;

			// Additional Commands
			ProcessMenuCommand = new ProcessMenuCommand(this);

			// Set focus for controls based on this ViewModel
			IsControlInFocus = true;
		}

		public override Task InitializeBuildComponents()
		{
			// Set SelectedProcess properties
			IProcessModel process = _globals.SelectedProcess;
			if (process == null)
				return Task.FromResult(false);

			_pid = process.IDProcess;
			return Task.FromResult(false);
		}

		public override void ProcessData()
		{
			// If this isn't the first time loading and not in focus then skip 
			if (!IsFirstLoad && !IsControlInFocus)
			{
				// When skipped, the rows and their active markers stay as they are, but the pass
				// still ends with base.ProcessData, just as the full path does.
				base.ProcessData();
				return;
			}

			ResetStatusMarkers();
			var modules = ProcessHelper.GetModulesForProcess(_pid);
			foreach (var moduleInfo in modules)
			{
				// A module that throws is never marked active, so DeleteInactiveItems removes its
				// row in the same pass.
				try
				{
					// Process Data Here
					IProcessModule item = PrimaryViewItems.FirstOrDefault(p => p.BaseAddress == moduleInfo.ModuleBaseAddr.ToInt64());
					// Rows match on the base address as a 64-bit value. Name, path and size are
					// set only when a row is first created and are not refreshed for an existing
					// row.
					if (item == null)
					{
						item = new Models.ProcessModule
						{
							Name = moduleInfo.ModuleName,
							Path = moduleInfo.ModulePath,
							BaseAddress = moduleInfo.ModuleBaseAddr.ToInt64(),
							Size = moduleInfo.ModuleBaseSize
						};
						// Only new rows are added. The size text below is rebuilt on every pass
						// for every row, so changes to units or precision settings show on the
						// next refresh.
						PrimaryViewItems.Add(item);
					}

					// Formatted Values
					item.SizeFormatted = StringHelper.FormatUnitValue(
						item.Size,
						_userSettings.MemUnits,
						_userSettings.FloatingPoint,
						_userSettings.MaxBeforeDecimal);

					// Set as active
					item.IsActive = true;
				}
				catch
				{
				}
			}

			// Delete data not active
			DeleteInactiveItems();
			base.ProcessData();
		}

		// Context Menu Items **************************
		public ProcessMenuCommand ProcessMenuCommand { get; }

		public void ListProcesses()
		{
		}

		public bool CanListProcesses()
		{
			return true;
		}

		public void EndProcess()
		{
		}

		public void EndProcessTree()
		{
		}

		public bool CanKillProcesses()
		{
			// Returns false for this view, while the list and advanced menu checks return true.
			return false;
		}

		public void ShowProcessorAffinity()
		{
		}

		public bool CanShowProcessorAffinity()
		{
			return false;
		}

		public void AttachDebugger()
		{
		}

		public bool AllowAdvancedMenuOptions()
		{
			return true;
		}

		public void ExecuteTask()
		{
		}

		public void OpenFileLocation()
		{
			// With no row selected there is no path, so nothing is opened, as in the two methods
			// below.
			string path = CurrentViewItem?.Path;
			if (string.IsNullOrEmpty(path))
				return;

			// The path comes from the module row, so the folder that opens is the one holding that
			// module's file.
			ProcessController.OpenFileLocation(path);
		}

		public void ShowFileProperties()
		{
			var item = CurrentViewItem;
			if (string.IsNullOrEmpty(item?.Path))
				return;

			ShellHelper.ShowFileProperties(item.Path);
		}

		public void SearchOnline()
		{
			var item = CurrentViewItem;
			if (string.IsNullOrEmpty(item?.Path))
				return;

			string fileName = Path.GetFileName(item.Path);
			// Only the file name is searched, not the full path. For example,
			// C:\Windows\System32\kernel32.dll becomes "kernel32.dll".
			Process.Start($"https://www.google.com/#q={fileName}");
		}
	}
}
