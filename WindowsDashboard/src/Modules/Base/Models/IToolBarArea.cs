/*
 * One named, selectable toolbar area with a tooltip flag, a ToolBarAreaType and an untyped object
 * context.
 */
using Prisarex.Extensions.MVVM.Interfaces;

namespace WindowsDashboard.Modules.Base.Models
{
	public interface IToolBarArea : ISubscribe
	{
		string Name { get; set; }
		
		bool IsSelected { get; set; }

        bool ShowTooltip { get; set; }

        ToolBarAreaType ToolBarAreaType { get; set; }

		object ToolBarContext { get; set; }
	}
}
