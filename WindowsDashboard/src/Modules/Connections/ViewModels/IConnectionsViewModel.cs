/*
 * The connections module view model over IConnectionModel rows, adding status-bar texts for
 * established, listening and close-wait states, a related-process command with its enabled flag,
 * and a properties command.
 */
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Connections.Models;

namespace WindowsDashboard.Modules.Connections.ViewModels
{
	public interface IConnectionsViewModel : IModuleViewModelBase<IConnectionModel>
	{
        bool MenuRelatedProcessIsEnabled { get; set; }

		string StatusBarEstablishedText { get; set; }

		string StatusBarListeningText { get; set; }

		string StatusBarCloseWaitText { get; set; }

        MenuRelatedProcessCommand<IConnectionModel> MenuRelatedProcessCommand { get; set; }

        OpenPropertiesCommand<IConnectionModel> OpenPropertiesCommand { get; set; }
		
	}
}
