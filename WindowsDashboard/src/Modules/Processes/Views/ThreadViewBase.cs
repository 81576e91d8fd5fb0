/*
 * Fixes ModuleViewBase to IThreadModel as a non-generic class for thread views to derive from.
 */
#region Directives

using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Processes.Models;

#endregion

namespace WindowsDashboard.Modules.Processes.Views
{
	public class ThreadViewBase : ModuleViewBase<IThreadModel>
	{
	}
}
