using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prisarex.Extensions.Models;
using Prisarex.Models.InstalledApps;
using Prisarex.Registry.InstalledApps;
using WindowsDashboard.Assets.Constants;
using WindowsDashboard.Controls.Search.Models;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.InstalledApps.Commands;
using WindowsDashboard.Modules.InstalledApps.Controllers;
using WindowsDashboard.Modules.InstalledApps.Models;
using WindowsDashboard.Shell.ViewModels;
using static Prisarex.Models.Enums;

namespace WindowsDashboard.Modules.InstalledApps.ViewModels
{
    /// <summary>
    /// The applications of the Uninstall keys of the connected machine. A row is built once per
    /// registry key (its Path, hive included) and dropped when its key is gone.
    /// </summary>
    public class InstalledApplicationViewModel : ModuleViewModelBase<IInstalledApplicationModel>, IInstalledApplicationViewModel
    {
        private IInstalledApplicationInfoProvider _provider;

        public InstalledApplicationViewModel(ILoggingService loggingService, IShellViewModel dispatcher)
            : base(loggingService, dispatcher)
        {
            ContextMenuCommand = new ContextMenuCommand(this);
        }

        public ContextMenuCommand ContextMenuCommand { get; }

        public override Task InitializeBuildComponents()
        {
            _provider = new InstalledApplicationInfoProvider(App.GlobalMembers.PreferredMachineName, OperatingSystemStaticInfo.Architecture);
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
                    var row = PrimaryViewItems.FirstOrDefault(p => p.Path == info.RegistryHive + "\\" + info.Path);
                    if (row == null)
                    {
                        // An entry whose EstimatedSize is no number makes the model throw: it
                        // alone is left out.
                        try
                        {
                            row = CreateModel(info);
                        }
                        catch (FormatException ex)
                        {
                            LoggingService.WriteException($"Error reading {info.Path}", ex);
                            continue;
                        }
                        PrimaryViewItems.Add(row);
                    }
                    row.IsActive = true;
                }
                DeleteInactiveItems();
            }
            catch (Exception ex)
            {
                LoggingService.WriteException("Error reading the installed applications", ex);
            }

            base.ProcessData();
        }

        /// <summary>
        /// The model derives fields as they are set: the folders and the uninstall string go before
        /// DisplayIcon, the two sizes before ProcessEstimatedSize.
        /// </summary>
        private IInstalledApplicationModel CreateModel(IInstalledApplicationInfo info)
        {
            var keyName = info.Path.Substring(info.Path.LastIndexOf('\\') + 1);
            var model = new InstalledApplicationModel
            {
                Path = info.RegistryHive + "\\" + info.Path,
                Architecture = GetArchitecture(info.AppType),
                Comments = info.Comments,
                Contact = info.Contact,
                DisplayName = info.DisplayName,
                DisplayVersion = info.DisplayVersion,
                HelpLink = info.HelpLink,
                HelpTelephone = info.HelpTelephone,
                InstallDateValue = info.InstallDate,
                InstallLocation = info.InstallLocation,
                InstallSource = info.InstallSource,
                InstallerFolder = System.IO.Path.Combine(GeneralConstants.InstallerPath, keyName),
                Language = info.Language,
                ModifyPath = info.ModifyPath,
                NoModify = info.NoModify,
                NoRepair = info.NoRepair,
                NoRemove = info.NoRemove,
                Publisher = info.Publisher,
                UninstallString = info.UninstallString,
                UrlInfoAbout = info.URLInfoAbout,
                UrlUpdateInfo = info.URLUpdateInfo,
                Volume = string.IsNullOrEmpty(info.InstallLocation) ? "" : System.IO.Path.GetPathRoot(info.InstallLocation.Trim('"')),
                EstimatedSizeValue = info.EstimatedSize,
                InstallLocationSize = info.InstallLocationSize
            };
            model.DisplayIcon = info.DisplayIcon;
            model.ProcessEstimatedSize();
            return model;
        }

        /// <summary>
        /// As on the Startup page: all x86 on a 32-bit system, else x86 for the 32-bit key only.
        /// </summary>
        private string GetArchitecture(ApplicationRegLocation appType)
        {
            return OperatingSystemStaticInfo.Architecture == "32-bit" || appType == ApplicationRegLocation.x86 ? "x86" : "x64";
        }

        public void Refresh()
        {
            UpdateAsync(CommandManager.InvalidateRequerySuggested);
        }

        public void OpenFolderLocation()
        {
            var folder = CurrentViewItem?.InstallLocation;
            if (!string.IsNullOrEmpty(folder))
                Process.Start(Environment.GetEnvironmentVariable("SystemRoot") + "\\explorer.exe", "\"" + folder.Trim('"') + "\"");
        }

        public void SearchOnline()
        {
            var item = CurrentViewItem;
            if (item != null)
                Process.Start($"https://www.google.com/#q={Uri.EscapeDataString(item.DisplayName)}");
        }

        public void ModifyApplication()
        {
            var item = CurrentViewItem;
            if (item != null && !item.NoModify && !string.IsNullOrEmpty(item.ModifyPath))
                InstalledApplicationController.Launch(item.ModifyPath);
        }

        public void UninstallApplication()
        {
            var item = CurrentViewItem;
            if (item != null && !item.NoRemove && !string.IsNullOrEmpty(item.UninstallString))
                InstalledApplicationController.Launch(item.UninstallString);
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
                new SearchItem<IInstalledApplicationModel, string>(x => x.DisplayName, "Name"),
                new SearchItem<IInstalledApplicationModel, string>(x => x.Publisher, "Publisher"),
                new SearchItem<IInstalledApplicationModel, string>(x => x.InstallLocation, "Location")
            };
        }
    }
}
