/*
 * Services module view model contract: a command for a service's related process, a refresh
 * command, and status bar texts for running, stopped and disabled services. It also declares
 * methods to refresh one service's view and to apply a service action.
 */
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Services.Models;

namespace WindowsDashboard.Modules.Services.ViewModels
{
	public interface IServicesViewModel : IModuleViewModelBase<IServiceModel>, IContentViewModelBase
	{
		#region Commands

		MenuRelatedProcessCommand<IServiceModel> MenuRelatedProcessCommand { get; }

		MenuRefreshCommand MenuRefreshCommand { get; }

		#endregion

		#region Status bar properties

		string StatusBarRunningServicesText { get; set; }

		string StatusBarStoppedServicesText { get; set; }

		string StatusBarDisabledServicesText { get; set; }

		#endregion

		#region Public Functions

		void RefreshServiceView(IServiceModel currentServiceView);

		void ChangeServiceState(Enums.ServiceActions action);

		#endregion
	}
}
