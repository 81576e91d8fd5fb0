using Prisarex.Extensions.MVVM.Models;
using Prisarex.UI.Graphs.Views;

namespace WindowsDashboard.Modules.Networking.Models
{
    /// <summary>
    /// One adapter row of the Network Statistics page. The long counters hold the last raw sample
    /// (totals since the adapter started) and TimestampSys100Ns its time, so the next sample turns
    /// into the per-second rates of the Formatted texts.
    /// </summary>
    public class NetworkingModel : ModelBase, INetworkingModel
    {
        private string _adapterId;
        public string AdapterId { get => _adapterId; set => NotifyOfChange(value, ref _adapterId); }

        private string _description;
        public string Description { get => _description; set => NotifyOfChange(value, ref _description); }

        private string _name;
        public string Name { get => _name; set => NotifyOfChange(value, ref _name); }

        private int _netConnectionStatus;
        public int NetConnectionStatus { get => _netConnectionStatus; set => NotifyOfChange(value, ref _netConnectionStatus); }

        private string _netConnectionStatusTooltip;
        public string NetConnectionStatusTooltip { get => _netConnectionStatusTooltip; set => NotifyOfChange(value, ref _netConnectionStatusTooltip); }

        private string _netEnabled;
        public string NetEnabled { get => _netEnabled; set => NotifyOfChange(value, ref _netEnabled); }

        private long _speed;
        public long Speed { get => _speed; set => NotifyOfChange(value, ref _speed); }

        private string _speedFormatted;
        public string SpeedFormatted { get => _speedFormatted; set => NotifyOfChange(value, ref _speedFormatted); }

        private string _mACAddress;
        public string MACAddress { get => _mACAddress; set => NotifyOfChange(value, ref _mACAddress); }

        private string _iPInformation;
        public string IPInformation { get => _iPInformation; set => NotifyOfChange(value, ref _iPInformation); }

        private string _dHCPEnabled;
        public string DHCPEnabled { get => _dHCPEnabled; set => NotifyOfChange(value, ref _dHCPEnabled); }

        private bool _isDHCPEnabled;
        public bool IsDHCPEnabled { get => _isDHCPEnabled; set => NotifyOfChange(value, ref _isDHCPEnabled); }

        private string _dHCPServer;
        public string DHCPServer { get => _dHCPServer; set => NotifyOfChange(value, ref _dHCPServer); }

        private string _dHCPLeaseObtained;
        public string DHCPLeaseObtained { get => _dHCPLeaseObtained; set => NotifyOfChange(value, ref _dHCPLeaseObtained); }

        private string _dHCPLeaseExpires;
        public string DHCPLeaseExpires { get => _dHCPLeaseExpires; set => NotifyOfChange(value, ref _dHCPLeaseExpires); }

        private string _dNSServers;
        public string DNSServers { get => _dNSServers; set => NotifyOfChange(value, ref _dNSServers); }

        private string _dNSHostName;
        public string DNSHostName { get => _dNSHostName; set => NotifyOfChange(value, ref _dNSHostName); }

        private string _dNSDomain;
        public string DNSDomain { get => _dNSDomain; set => NotifyOfChange(value, ref _dNSDomain); }

        private string _dNSSuffixSearchOrder;
        public string DNSSuffixSearchOrder { get => _dNSSuffixSearchOrder; set => NotifyOfChange(value, ref _dNSSuffixSearchOrder); }

        private int _outputQueueLength;
        public int OutputQueueLength { get => _outputQueueLength; set => NotifyOfChange(value, ref _outputQueueLength); }

        private string _primaryIP;
        public string PrimaryIP { get => _primaryIP; set => NotifyOfChange(value, ref _primaryIP); }

        private string _iPAddresses;
        public string IPAddresses { get => _iPAddresses; set => NotifyOfChange(value, ref _iPAddresses); }

        private string _primaryGateway;
        public string PrimaryGateway { get => _primaryGateway; set => NotifyOfChange(value, ref _primaryGateway); }

        private string _iPCount;
        public string IPCount { get => _iPCount; set => NotifyOfChange(value, ref _iPCount); }

        private double _utilization;
        public double Utilization { get => _utilization; set => NotifyOfChange(value, ref _utilization); }

        private double _utilizationPercentage;
        public double UtilizationPercentage { get => _utilizationPercentage; set => NotifyOfChange(value, ref _utilizationPercentage); }

        private string _utilizationPercentageFormatted;
        public string UtilizationPercentageFormatted { get => _utilizationPercentageFormatted; set => NotifyOfChange(value, ref _utilizationPercentageFormatted); }

        private string _utilizationRatio;
        public string UtilizationRatio { get => _utilizationRatio; set => NotifyOfChange(value, ref _utilizationRatio); }

        private long _bytesTotalPerSec;
        public long BytesTotalPerSec { get => _bytesTotalPerSec; set => NotifyOfChange(value, ref _bytesTotalPerSec); }

        private double _bytesTotalPerSecCalculated;
        public double BytesTotalPerSecCalculated { get => _bytesTotalPerSecCalculated; set => NotifyOfChange(value, ref _bytesTotalPerSecCalculated); }

        private string _bytesTotalPerSecFormatted;
        public string BytesTotalPerSecFormatted { get => _bytesTotalPerSecFormatted; set => NotifyOfChange(value, ref _bytesTotalPerSecFormatted); }

        private long _bytesReceivedPerSec;
        public long BytesReceivedPerSec { get => _bytesReceivedPerSec; set => NotifyOfChange(value, ref _bytesReceivedPerSec); }

        private string _bytesReceivedPerSecFormatted;
        public string BytesReceivedPerSecFormatted { get => _bytesReceivedPerSecFormatted; set => NotifyOfChange(value, ref _bytesReceivedPerSecFormatted); }

        private long _bytesSentPerSec;
        public long BytesSentPerSec { get => _bytesSentPerSec; set => NotifyOfChange(value, ref _bytesSentPerSec); }

        private string _bytesSentPerSecFormatted;
        public string BytesSentPerSecFormatted { get => _bytesSentPerSecFormatted; set => NotifyOfChange(value, ref _bytesSentPerSecFormatted); }

        private long _packetsPerSec;
        public long PacketsPerSec { get => _packetsPerSec; set => NotifyOfChange(value, ref _packetsPerSec); }

        private string _packetsPerSecFormatted;
        public string PacketsPerSecFormatted { get => _packetsPerSecFormatted; set => NotifyOfChange(value, ref _packetsPerSecFormatted); }

        private long _packetsReceivedPerSec;
        public long PacketsReceivedPerSec { get => _packetsReceivedPerSec; set => NotifyOfChange(value, ref _packetsReceivedPerSec); }

        private string _packetsReceivedPerSecFormatted;
        public string PacketsReceivedPerSecFormatted { get => _packetsReceivedPerSecFormatted; set => NotifyOfChange(value, ref _packetsReceivedPerSecFormatted); }

        private long _packetsSentPerSec;
        public long PacketsSentPerSec { get => _packetsSentPerSec; set => NotifyOfChange(value, ref _packetsSentPerSec); }

        private string _packetsSentPerSecFormatted;
        public string PacketsSentPerSecFormatted { get => _packetsSentPerSecFormatted; set => NotifyOfChange(value, ref _packetsSentPerSecFormatted); }

        private long _packetsReceivedDiscarded;
        public long PacketsReceivedDiscarded { get => _packetsReceivedDiscarded; set => NotifyOfChange(value, ref _packetsReceivedDiscarded); }

        private string _packetsReceivedDiscardedFormatted;
        public string PacketsReceivedDiscardedFormatted { get => _packetsReceivedDiscardedFormatted; set => NotifyOfChange(value, ref _packetsReceivedDiscardedFormatted); }

        private long _packetsReceivedErrors;
        public long PacketsReceivedErrors { get => _packetsReceivedErrors; set => NotifyOfChange(value, ref _packetsReceivedErrors); }

        private string _packetsReceivedErrorsFormatted;
        public string PacketsReceivedErrorsFormatted { get => _packetsReceivedErrorsFormatted; set => NotifyOfChange(value, ref _packetsReceivedErrorsFormatted); }

        private long _packetsReceivedNonUnicastPerSec;
        public long PacketsReceivedNonUnicastPerSec { get => _packetsReceivedNonUnicastPerSec; set => NotifyOfChange(value, ref _packetsReceivedNonUnicastPerSec); }

        private string _packetsReceivedNonUnicastPerSecFormatted;
        public string PacketsReceivedNonUnicastPerSecFormatted { get => _packetsReceivedNonUnicastPerSecFormatted; set => NotifyOfChange(value, ref _packetsReceivedNonUnicastPerSecFormatted); }

        private long _packetsReceivedUnicastPerSec;
        public long PacketsReceivedUnicastPerSec { get => _packetsReceivedUnicastPerSec; set => NotifyOfChange(value, ref _packetsReceivedUnicastPerSec); }

        private string _packetsReceivedUnicastPerSecFormatted;
        public string PacketsReceivedUnicastPerSecFormatted { get => _packetsReceivedUnicastPerSecFormatted; set => NotifyOfChange(value, ref _packetsReceivedUnicastPerSecFormatted); }

        private long _packetsReceivedUnknown;
        public long PacketsReceivedUnknown { get => _packetsReceivedUnknown; set => NotifyOfChange(value, ref _packetsReceivedUnknown); }

        private string _packetsReceivedUnknownFormatted;
        public string PacketsReceivedUnknownFormatted { get => _packetsReceivedUnknownFormatted; set => NotifyOfChange(value, ref _packetsReceivedUnknownFormatted); }

        private long _packetsSentDiscarded;
        public long PacketsSentDiscarded { get => _packetsSentDiscarded; set => NotifyOfChange(value, ref _packetsSentDiscarded); }

        private string _packetsSentDiscardedFormatted;
        public string PacketsSentDiscardedFormatted { get => _packetsSentDiscardedFormatted; set => NotifyOfChange(value, ref _packetsSentDiscardedFormatted); }

        private long _packetsSentErrors;
        public long PacketsSentErrors { get => _packetsSentErrors; set => NotifyOfChange(value, ref _packetsSentErrors); }

        private string _packetsSentErrorsFormatted;
        public string PacketsSentErrorsFormatted { get => _packetsSentErrorsFormatted; set => NotifyOfChange(value, ref _packetsSentErrorsFormatted); }

        private long _packetsSentNonUnicastPerSec;
        public long PacketsSentNonUnicastPerSec { get => _packetsSentNonUnicastPerSec; set => NotifyOfChange(value, ref _packetsSentNonUnicastPerSec); }

        private string _packetsSentNonUnicastPerSecFormatted;
        public string PacketsSentNonUnicastPerSecFormatted { get => _packetsSentNonUnicastPerSecFormatted; set => NotifyOfChange(value, ref _packetsSentNonUnicastPerSecFormatted); }

        private long _packetsSentUnicastPerSec;
        public long PacketsSentUnicastPerSec { get => _packetsSentUnicastPerSec; set => NotifyOfChange(value, ref _packetsSentUnicastPerSec); }

        private string _packetsSentUnicastPerSecFormatted;
        public string PacketsSentUnicastPerSecFormatted { get => _packetsSentUnicastPerSecFormatted; set => NotifyOfChange(value, ref _packetsSentUnicastPerSecFormatted); }

        private ulong _timestampSys100Ns;
        public ulong TimestampSys100Ns { get => _timestampSys100Ns; set => NotifyOfChange(value, ref _timestampSys100Ns); }

        public HistoricGraphControl Graph { get; set; }
    }
}
