/*
 * One network connection row tied to a process: protocol, local and foreign endpoints as text plus
 * long raw values, TCP state with formatted and tooltip text, process name, and a formatted
 * process id.
 */
using System.Net.NetworkInformation;
using Prisarex.Extensions.MVVM.Interfaces;
using WindowsDashboard.Modules.Base.Models;

namespace WindowsDashboard.Modules.Connections.Models
{
	public interface IConnectionModel : IModelBase, IHasProcessId
	{
		string Protocol { get; set; }
		
		string Local { get; set; }

        long LocalRaw { get; set; }
		
		string Foreign { get; set; }

		long ForeignRaw { get; set; }

		TcpState State { get; set; }

        string StateFormatted { get; }

		string StateTooltip { get; set; }

		string ProcName { get; set; }
        
        string ProcessIdFormatted { get; }
    }
}
