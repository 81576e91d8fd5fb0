/*
 * View model for running a task: a list of task strings, the current one, a command for its button
 * and an enabled flag for the Okay button. It exposes two actions, ExecuteProcess and Browse.
 */
using System.Collections.Generic;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Commands;
using WindowsDashboard.Modules.Processes.Models;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	#region Namespaces

	using Prisarex.Extensions.MVVM.Interfaces;

	#endregion

	public interface IExecuteTaskViewModel : IPropertiesViewModelBase<IProcessModel>
	{
		#region Public Properties

		string CurrentTask { get; set; }

		IList<string> Tasks { get; set; }

		ExecuteTaskButtonCommand ExecuteTaskButtonCommand { get; set; }

		bool IsOkayButtonEnabled { get; set; }

		#endregion

		#region Public Methods

		void ExecuteProcess();

		void Browse();

		#endregion
	}
}
