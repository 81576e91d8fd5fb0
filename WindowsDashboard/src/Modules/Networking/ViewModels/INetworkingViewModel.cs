/*
 * Networking view model contract: the shared module base over INetworkingModel, plus an int
 * callback for the speed menu.
 */
using System;
using WindowsDashboard.Modules.Networking.Models;

namespace WindowsDashboard.Modules.Networking.ViewModels
{
	#region Namespaces

	using Base.ViewModels;

	#endregion

	public interface INetworkingViewModel : IModuleViewModelBase<INetworkingModel>, IContentViewModelBase
	{
		Action<int> UpdateMenuSpeed { get; }
	}
}
