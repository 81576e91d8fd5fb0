/*
 * The event log module view model over IEventModel rows: five Show flags for info, warning, error,
 * critical and audit entries, status-bar texts for each category and the current view, properties
 * and refresh commands, and IEventBase support links.
 */
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Events.Models;

namespace WindowsDashboard.Modules.Events.ViewModels
{
	public interface IEventsViewModel : IModuleViewModelBase<IEventModel>, IEventBase
	{
		bool ShowInfo { get; set; }

		bool ShowWarnings { get; set; }

		bool ShowErrors { get; set; }

		bool ShowCritical { get; set; }

        bool ShowAudits { get; set; }

		string StatusBarCurrentViewText { get; set; }

		string StatusBarInfoEventsText { get; set; }

		string StatusBarWarningEventsText { get; set; }

		string StatusBarErrorEventsText { get; set; }

		string StatusBarCriticalEventsText { get; set; }

        string StatusBarAuditEventsText { get; set; }

		OpenPropertiesCommand<IEventModel> OpenPropertiesCommand { get; set; }

        MenuRefreshCommand MenuRefreshCommand { get; set; }
    }
}
