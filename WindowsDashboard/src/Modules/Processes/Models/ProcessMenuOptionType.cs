/*
 * Nine menu options, one for each of the nine action methods of IProcessContextMenu.
 */
namespace WindowsDashboard.Modules.Processes.Models
{
	public enum ProcessMenuOptionType
	{
		ListProcesses,
		EndProcess,
		EndProcessTree,
		AttachDebugger,
		ProcessorAffinity,
		OpenFileLocation,
		SearchOnline,
		OpenFileProperties,
		ExecuteTask
	}
}
