/*
 * Lets a model expose a process id, as IConnectionModel does.
 */
namespace WindowsDashboard.Modules.Base.Models
{
	public interface IHasProcessId
	{
		int ProcessId { get; set; }
	}
}
