/*
 * Describes one network adapter as a bindable model: identity and connection status, MAC and IP
 * details, DHCP and DNS settings, link speed and utilization, byte and packet rates, and a graph
 * control for history. Most numeric counters have a companion string ending in Formatted. The
 * interface links neither member of a pair to the other, so code that fills the model must set
 * both for the view to agree. Change notification for these setters can only come from the
 * inherited IModelBase and INotify of the Prisarex MVVM library.
 */
using Prisarex.Extensions.MVVM.Interfaces;
using Prisarex.UI.Graphs.Views;

namespace WindowsDashboard.Modules.Networking.Models
{
	public interface INetworkingModel : IModelBase, INotify
	{
		#region Public Properties

		string AdapterId { get; set; }

		string Description { get; set; }

		string Name { get; set; }

		int NetConnectionStatus { get; set; }

		string NetConnectionStatusTooltip { get; set; }

		string NetEnabled { get; set; }

		long Speed { get; set; }

		string SpeedFormatted { get; set; }

		#endregion

		#region Networking

		string MACAddress { get; set; }

		string IPInformation { get; set; }

		#region DHCP

		/// <summary>
		/// DHCP state exists twice, as the string DHCPEnabled and the bool IsDHCPEnabled; nothing
		/// here derives one from the other, so both must be set together.
		/// </summary>
		string DHCPEnabled { get; set; }

		bool IsDHCPEnabled { get; set; }

		string DHCPServer { get; set; }

		string DHCPLeaseObtained { get; set; }

		string DHCPLeaseExpires { get; set; }

		#endregion
		#region DNS

		string DNSServers { get; set; }

		string DNSHostName { get; set; }

		string DNSDomain { get; set; }

		string DNSSuffixSearchOrder { get; set; }

		#endregion
		#region IP

		int OutputQueueLength { get; set; }

		string PrimaryIP { get; set; }

		string IPAddresses { get; set; }

		string PrimaryGateway { get; set; }

		string IPCount { get; set; }

		#endregion

		#region Speed

		/// <summary>
		/// Utilization and UtilizationPercentage are separate doubles with no scale declared, so
		/// check the code that sets them before assuming one is the other times 100.
		/// </summary>
		double Utilization { get; set; }

		double UtilizationPercentage { get; set; }

		string UtilizationPercentageFormatted { get; set; }

		string UtilizationRatio { get; set; }

		#endregion
		#region Bytes

		long BytesTotalPerSec { get; set; }

		double BytesTotalPerSecCalculated { get; set; }

		string BytesTotalPerSecFormatted { get; set; }

		long BytesReceivedPerSec { get; set; }

		string BytesReceivedPerSecFormatted { get; set; }

		long BytesSentPerSec { get; set; }

		string BytesSentPerSecFormatted { get; set; }

		#endregion
		#region Packets Total

		long PacketsPerSec { get; set; }

		string PacketsPerSecFormatted { get; set; }

		long PacketsReceivedPerSec { get; set; }

		string PacketsReceivedPerSecFormatted { get; set; }

		long PacketsSentPerSec { get; set; }

		string PacketsSentPerSecFormatted { get; set; }

		#endregion
		#region Packets Received

		long PacketsReceivedDiscarded { get; set; }

		string PacketsReceivedDiscardedFormatted { get; set; }

		long PacketsReceivedErrors { get; set; }

		string PacketsReceivedErrorsFormatted { get; set; }

		long PacketsReceivedNonUnicastPerSec { get; set; }

		string PacketsReceivedNonUnicastPerSecFormatted { get; set; }

		long PacketsReceivedUnicastPerSec { get; set; }

		string PacketsReceivedUnicastPerSecFormatted { get; set; }

		long PacketsReceivedUnknown { get; set; }

		string PacketsReceivedUnknownFormatted { get; set; }

		#endregion
		#region Packets Sent

		long PacketsSentDiscarded { get; set; }

		string PacketsSentDiscardedFormatted { get; set; }

		long PacketsSentErrors { get; set; }

		string PacketsSentErrorsFormatted { get; set; }

		long PacketsSentNonUnicastPerSec { get; set; }

		string PacketsSentNonUnicastPerSecFormatted { get; set; }

		long PacketsSentUnicastPerSec { get; set; }

		string PacketsSentUnicastPerSecFormatted { get; set; }

		#endregion
		ulong TimestampSys100Ns { get; set; }

		/// <summary>
		/// Graph holds a HistoricGraphControl, a UI element, so the model keeps a direct reference
		/// into the view layer.
		/// </summary>
		HistoricGraphControl Graph { get; set; }
		#endregion
	}
}
