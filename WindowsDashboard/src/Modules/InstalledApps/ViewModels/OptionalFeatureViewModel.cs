using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Prisarex.Extensions.Models;
using Prisarex.WMI.InstalledApps;
using WindowsDashboard.Controls.Search.Models;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.InstalledApps.Commands;
using WindowsDashboard.Modules.InstalledApps.Models;
using WindowsDashboard.Shell.ViewModels;

namespace WindowsDashboard.Modules.InstalledApps.ViewModels
{
    /// <summary>
    /// The Windows optional features of the connected machine (Win32_OptionalFeature), one row per
    /// feature name, with its install state.
    /// </summary>
    public class OptionalFeatureViewModel : ModuleViewModelBase<IOptionalFeatureModel>, IOptionalFeatureViewModel
    {
        private IOptionalFeatureInfoProvider _provider;

        public OptionalFeatureViewModel(ILoggingService loggingService, IShellViewModel dispatcher)
            : base(loggingService, dispatcher)
        {
            WindowsFeaturesCommand = new WindowsFeaturesCommand(this);
        }

        public WindowsFeaturesCommand WindowsFeaturesCommand { get; }

        public override Task InitializeBuildComponents()
        {
            _provider = new OptionalFeatureInfoProvider(CurrentManagementScope);
            return Task.FromResult(false);
        }

        public override void ProcessData()
        {
            try
            {
                ResetStatusMarkers();
                _provider.Refresh();
                foreach (var info in _provider.Results)
                {
                    var row = PrimaryViewItems.FirstOrDefault(p => p.PackageName == info.PackageName);
                    if (row == null)
                    {
                        row = new OptionalFeatureModel { Name = info.Name, PackageName = info.PackageName };
                        PrimaryViewItems.Add(row);
                    }
                    row.InstallState = info.InstallState;
                    row.IsActive = true;
                }
                DeleteInactiveItems();
            }
            catch (Exception ex)
            {
                LoggingService.WriteException("Error reading the Windows features", ex);
            }

            base.ProcessData();
        }

        /// <summary>
        /// Opens "Turn Windows features on or off" of this machine.
        /// </summary>
        public void OpenWindowsFeatures()
        {
            Process.Start("optionalfeatures.exe");
        }

        public override void SetToolBarAreas()
        {
            ToolBarAreas = new ObservableCollectionEx<IToolBarArea>
            {
                new ToolBarArea("Search", ToolBarAreaType.Search, this, false, true)
            };
            base.SetToolBarAreas();
        }

        public override IObservableCollectionEx<ISearchItem> BuildSearchItems()
        {
            return new ObservableCollectionEx<ISearchItem>
            {
                new SearchItem<IOptionalFeatureModel, string>(x => x.Name, "Name"),
                new SearchItem<IOptionalFeatureModel, string>(x => x.PackageName, "Package"),
                new SearchItem<IOptionalFeatureModel, string>(x => x.InstallStateText, "State")
            };
        }
    }
}
