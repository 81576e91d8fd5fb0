/*
 * Command that converts its parameter to an int and, if the result is non-negative, sets the view
 * model's current graph layout to that PerformanceGraphSetting value.
 */
using System;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Performance.Models;
using WindowsDashboard.Modules.Performance.ViewModels;

namespace WindowsDashboard.Modules.Performance.Commands
{
	/// <inheritdoc />
	public class MenuLayoutCommand : CommandBase
	{
		private readonly PerformanceViewModel _vm;

		/// <inheritdoc />
		public MenuLayoutCommand(PerformanceViewModel vm)
		{
			_vm = vm;
		}

		/// <inheritdoc />
		public override void Execute(object parameter)
		{
			// Convert.ToInt32 accepts a boxed number or a numeric string such as "2"; a null
			// parameter converts to 0.
			var layout = Convert.ToInt32(parameter);
			if(layout < 0)
				return;

			_vm.CurrentGraphSetting = (PerformanceGraphSetting)layout;
		}
	}
}
