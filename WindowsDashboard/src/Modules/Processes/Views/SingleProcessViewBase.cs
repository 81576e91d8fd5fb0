/*
 * Fixes ModuleViewBase to IProcessModel as a non-generic class to derive from.
 */
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Processes.Models;

namespace WindowsDashboard.Modules.Processes.Views
{
	public class SingleProcessViewBase : ModuleViewBase<IProcessModel>
	{
	}
}
