/*
 * The installed-applications module view model, adding refresh, open-folder, online search, modify
 * and uninstall actions for the listed applications.
 */
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.InstalledApps.Models;

namespace WindowsDashboard.Modules.InstalledApps.ViewModels
{
	public interface IInstalledApplicationViewModel : IModuleViewModelBase<IInstalledApplicationModel>
	{
		void Refresh();

		void OpenFolderLocation();

		void SearchOnline();

		void ModifyApplication();

		void UninstallApplication();
	}
}
