/*
 * One Windows service for binding: service, display and process names, start mode, account, type,
 * path, state as text with an ordinal and tooltip, a description, and pause and stop flags. It
 * also implements IHasProcessId.
 */
namespace WindowsDashboard.Modules.Services.Models
{
	#region Namespaces

	using Base.Models;
	using Prisarex.Extensions.MVVM.Interfaces;

	#endregion

	public interface IServiceModel : IModelBase, INotify, IHasProcessId
	{
		#region Public Properties

		string ServiceName { get; set; }

		string ProcName { get; set; }

		string StartMode { get; set; }

		string Account { get; set; }

		string ServiceType { get; set; }

		string PathName { get; set; }

		string State { get; set; }

		int StateOrdinal { get; set; }

		string StateTooltip { get; set; }

		string DisplayName { get; set; }

		string Description { get; set; }

		bool AcceptPause { get; set; }

		bool AcceptStop { get; set; }

		#endregion
	}
}
