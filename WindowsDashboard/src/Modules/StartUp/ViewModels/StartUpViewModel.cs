/*
 * Keeps the startup-program list in step with the startup entries read by a StartUpInfoProvider
 * and acts on the selected row. InitializeBuildComponents must run first to create the provider.
 * Each ProcessData pass then refreshes it, matches entries to rows, fills in new rows, updates
 * enabled state and drops rows that were not seen. Opening the context menu sets CurrentViewItem
 * and the Enable/Disable label, which ChangeProgramState and the file actions then use.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using WindowsDashboard.Controls.Search.Models;
using WindowsDashboard.Helpers;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.Controllers;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Commands;
using WindowsDashboard.Modules.Processes.Controllers;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.StartUp.Commands;
using WindowsDashboard.Modules.StartUp.Models;
using WindowsDashboard.Shell.ViewModels;
using Prisarex.Extensions.Models;
using Prisarex.Models.StartUp;
using Prisarex.NativeMethods.Extensions.Shell;
using Prisarex.Registry.StartUp;

namespace WindowsDashboard.Modules.StartUp.ViewModels
{
    public class StartUpViewModel : ModuleViewModelBase<IStartUpModel>, IStartUpViewModel, IProcessContextMenu
	{
        #region methods

        public StartUpViewModel(ILoggingService loggingService, IShellViewModel dispatcher)
            : base(loggingService, dispatcher)
        {
            _globals = App.GlobalMembers;
            ProcessMenuCommand = new ProcessMenuCommand(this);
            ContextMenuCommand = new ContextMenuCommand(this);
        }

        public override Task InitializeBuildComponents()
        {
            // The provider is built for the preferred machine name and the OS architecture, and
            // ProcessData relies on it existing.
            _startUpInfoProvider = new StartUpInfoProvider(_globals.PreferredMachineName, OperatingSystemStaticInfo.Architecture);
            // Nothing here runs asynchronously, so an already completed task is returned.
            return Task.FromResult(false);
        }

        public override void ProcessData()
        {
            // only refresh on first load or while the control is in focus
            if (!IsFirstLoad && !IsControlInFocus)
            {
                // After the first load, an unfocused control leaves its rows untouched and only
                // runs the base processing.
                base.ProcessData();
                return;
            }

            try
            {
                // Together with the IsActive flag set for each entry and DeleteInactiveItems after
                // the loop, this decides which rows remain after the pass.
                ResetStatusMarkers();

                _startUpInfoProvider.Refresh();
                var infos = _startUpInfoProvider.Results;

                var taskFactory = _globals.TaskFactory;
                var tempImagePath = _globals.TempImagePath;

                foreach (IStartUpInfo info in infos)
                {
                    IStartUpModel currentView;

                    // Rows are matched on value name and hive, so a name in HKLM and in HKCU
                    // gives two rows.
                    var startupItem = PrimaryViewItems.FirstOrDefault(p => string.Format("{0},{1}", p.DisplayKey, p.RegistryHive) == string.Format("{0},{1}", info.DisplayName, info.RegistryHive));
                    if (startupItem != null)
                        currentView = startupItem;
                    else
                        currentView = new StartUpModel();

                    // Only rows without a DisplayKey get the fixed details below and are added to
                    // the list. A matched row skips straight to the status update.
                    if (string.IsNullOrEmpty(currentView.DisplayKey))
                    {
                        currentView.DisplayKey = info.DisplayName;
                        currentView.Path = info.Path;
                        currentView.RegistryHive = info.RegistryHive;
                        currentView.AppType = info.AppType;

                        var architecture = "x86";
                        // On a 32-bit OS every row reads x86. Otherwise an x86 registry location
                        // gives x86 and any other location gives x64.
                        if (OperatingSystemStaticInfo.Architecture != "32-bit")
                            architecture = info.AppType == Prisarex.Models.Enums.ApplicationRegLocation.x86 ? "x86" : "x64";

                        currentView.Architecture = architecture;
                        currentView.ExePath = info.ExePath;
                        // FilePath is taken from the command line in ExePath and is used for the
                        // icon, publisher, description and file actions.
                        currentView.FilePath = GeneralController.GetFilePathFromExecutionString(currentView.ExePath);
                        currentView.DisplayIconPath = IconHelper.GetIcon(tempImagePath, currentView.FilePath);

                        // These placeholders show until the background lookup below replaces them.
                        currentView.Publisher = "Loading...";
                        currentView.DisplayName = "Loading...";

                        // Publisher and description are read off the loading thread. An empty or
                        // "N/A" description falls back to the registry display name.
                        taskFactory.StartNew(() =>
                        {
                            currentView.Publisher = GeneralController.GetFilePublisher(currentView.FilePath);
                            var desc = GeneralController.GetFileDescription(currentView.FilePath);
                            currentView.DisplayName = (!string.IsNullOrEmpty(desc) && desc != "N/A") ? desc : info.DisplayName;
                        });

                        PrimaryViewItems.Add(currentView);
                    }

                    // Status path and enabled state are refreshed for every entry, new or
                    // existing, on each pass.
                    currentView.StatusPath = info.StatusPath;
                    currentView.IsEnabled = info.IsEnabled;

                    // Marks the row as seen in this pass, ahead of DeleteInactiveItems.
                    currentView.IsActive = true;
                }

                DeleteInactiveItems();
            }
            catch
            {
                // startup information is not critical, failures are ignored
            }

            // This runs whether the refresh succeeded or threw.
            base.ProcessData();
        }

		public static string GetProcessDescription(string path)
		{
            var desc = GeneralController.GetFileDescription(path);
			// A null or empty description becomes "(none)".
			return (string.IsNullOrEmpty(desc)) ? "(none)" : desc;
		}

		public override void BuildExportCSV(StringBuilder sb, char delim)
		{
			// Writes five header columns, each followed by the delimiter, then one line per
			// filtered row in the same column order.
			sb.Append("Name" + delim);
			sb.Append("Platform" + delim);
            sb.Append("Publisher" + delim);
            sb.Append("Path" + delim);
            sb.Append("Status" + delim);
			sb.Append("\n");

			foreach (var p in FilteredViewItems)
			{
				// Name, publisher and path go through ExportField with the delimiter, while
				// platform and status are written unchanged.
				sb.Append(ExportField(p.DisplayName, delim) + delim);
                sb.Append(p.Architecture + delim);
                sb.Append(ExportField(p.Publisher, delim) + delim);
                sb.Append(ExportField(p.ExePath, delim) + delim);
                sb.Append(p.IsEnabledFormatted + delim);
				sb.Append("\n");
			}

			base.BuildExportCSV(sb, delim);
		}

		public override void SetToolBarAreas()
		{
			// This module's toolbar holds only a search area.
			ToolBarAreas = new ObservableCollectionEx<IToolBarArea>{                
				new Base.Models.ToolBarArea("Search", Base.Models.ToolBarAreaType.Search, this, false, true),
                };

			base.SetToolBarAreas();
		}

        public override IObservableCollectionEx<ISearchItem> BuildSearchItems()
        {
            var items = new ObservableCollectionEx<ISearchItem>();

            // Search covers name, platform, registry path and the formatted enabled state.
            items.Add(new SearchItem<IStartUpModel, string>(x => x.DisplayName, "Name"));
            items.Add(new SearchItem<IStartUpModel, string>(x => x.Architecture, "Platform"));
            items.Add(new SearchItem<IStartUpModel, string>(x => x.Path, "Path"));
            items.Add(new SearchItem<IStartUpModel, string>(x => x.IsEnabledFormatted, "IsEnabledFormatted"));

            return items;
        }

		public override void ContextMenuOpening(IStartUpModel instance)
		{
			if (instance == null)
				return;

			CurrentViewItem = instance;

			// An enabled row offers "Disable" and a disabled row offers "Enable".
			MenuStateText = instance.IsEnabled ? "Disable" : "Enable";
		}

		public void ChangeProgramState()
		{
			var item = CurrentViewItem;
			if (item == null)
				return;

			// A row without its own status path falls back to the StartupApproved Run key.
			var statusPath = (!string.IsNullOrEmpty(item.StatusPath))
				? item.StatusPath
				: "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run";

            // Writes the opposite of the row's current state for its value name.
            StartUpOperation.ChangeEnabledState(statusPath, item.DisplayKey, !item.IsEnabled);

			// InitializeRequerySuggested is passed to UpdateAsync so WPF re-evaluates the
			// commands' CanExecute afterwards.
			UpdateAsync(CommandManager.InvalidateRequerySuggested);
		}

        #region ProcessMenuCommand stuff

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
			return false; // Not implemented.
		}

		public void ShowProcessorAffinity()
		{
		}

        public bool CanShowProcessorAffinity()
		{
			return false; // Not implemented.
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
            var item = CurrentViewItem;
            // A missing selection or an empty FilePath makes this action and the two below do
            // nothing.
            if (string.IsNullOrEmpty(item?.FilePath))
                return;

            ProcessController.OpenFileLocation(item.FilePath);
        }

		public void ShowFileProperties()
		{
            var item = CurrentViewItem;
            if (string.IsNullOrEmpty(item?.FilePath))
                return;

            ShellHelper.ShowFileProperties(item.FilePath);
        }

		public void SearchOnline()
		{
            var item = CurrentViewItem;
            if (string.IsNullOrEmpty(item?.FilePath))
                return;

            // Only the file name is searched, so C:\Tools\app.exe gives app.exe.
            var searchString = Path.GetFileName(item.FilePath);
            // Process.Start hands the search address to the shell's default handler.
            Process.Start(string.Format("https://www.google.com/#q={0}", searchString));
        }
        #endregion
        #endregion

        #region properties

        readonly GlobalMembers _globals;
        /// <summary>
        /// This stays null until InitializeBuildComponents runs.
        /// </summary>
        IStartUpInfoProvider _startUpInfoProvider;
		
		private string _menuStateText;
		public string MenuStateText
		{
			get { return _menuStateText; }
			// Set only from ContextMenuOpening, and the change is passed through NotifyOfChange so
			// the menu binding updates.
			private set { NotifyOfChange(value, ref _menuStateText); }
		} 

        public ProcessMenuCommand ProcessMenuCommand { get; }

        public ContextMenuCommand ContextMenuCommand { get; }

        #endregion
    }
}
