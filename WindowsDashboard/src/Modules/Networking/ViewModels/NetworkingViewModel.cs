using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Prisarex.Extensions;
using WindowsDashboard.Helpers;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Networking.Controllers;
using WindowsDashboard.Modules.Networking.Models;
using WindowsDashboard.Shell.ViewModels;

namespace WindowsDashboard.Modules.Networking.ViewModels
{
    /// <summary>
    /// Network Statistics page: one row per adapter of this machine, joined with its counters by
    /// adapter id. Rates come from this sample and the previous one held on the row.
    /// </summary>
    public class NetworkingViewModel : ModuleViewModelBase<INetworkingModel>, INetworkingViewModel
    {
        /// <summary>
        /// Y-axis tops the history graph can take, in percent of the link.
        /// </summary>
        private static readonly double[] ScaleSteps = { 1, 2, 5, 10, 25, 50, 100 };

        private readonly UserSettings _userSettings;
        private readonly Dictionary<string, double> _peakUtilization = new Dictionary<string, double>();

        public NetworkingViewModel(ILoggingService loggingService, IShellViewModel dispatcher)
            : base(loggingService, dispatcher)
        {
            _userSettings = App.UserSettings;
            MaxYValue = 100;
        }

        /// <summary>
        /// Top of the selected adapter's history graph, set by SetGraphScaling.
        /// </summary>
        public double MaxYValue { get; private set; }

        /// <summary>
        /// The smallest scale step that holds the highest utilization seen on the selected
        /// adapter, so a quiet link still shows a line and no point is drawn above the top.
        /// </summary>
        public void SetGraphScaling()
        {
            var current = CurrentViewItem;
            if (current?.AdapterId == null) return;
            _peakUtilization.TryGetValue(current.AdapterId, out var peak);
            MaxYValue = ScaleSteps.First(s => s >= Math.Min(peak, 100));
        }

        public override void ProcessData()
        {
            try
            {
                var infos = NetworkingController.GetNetworkInfo();
                var statistics = NetworkingController.GetNetworkStatistics();

                ResetStatusMarkers();
                foreach (var info in infos)
                {
                    var item = PrimaryViewItems.FirstOrDefault(x => x.AdapterId == info.AdapterId);
                    if (item == null)
                    {
                        item = new NetworkingModel { AdapterId = info.AdapterId };
                        PrimaryViewItems.Add(item);
                    }

                    var adapter = info.NetworkAdapterInfo;
                    var config = info.NetworkAdapterConfigurationInfo;
                    item.Name = adapter.NetConnectionId;
                    item.Description = adapter.Name;
                    item.NetConnectionStatus = adapter.NetConnectionStatus;
                    item.NetConnectionStatusTooltip = StringHelper.ConvertPascalCaseToSentence(((Enums.NetworkStatus)adapter.NetConnectionStatus).ToString());
                    item.Speed = adapter.Speed;
                    item.SpeedFormatted = NetworkingController.FormatSpeed(adapter.Speed);
                    item.MACAddress = adapter.MacAddress;

                    var ips = config.IpAddress ?? new string[0];
                    item.IPInformation = string.Join("\n", NetworkingController.AssembleIPv4InformationList(ips, config.IpSubnet, config.DefaultIpGateway));
                    item.PrimaryIP = ips.FirstOrDefault() ?? "(none)";
                    item.IPAddresses = string.Join(", ", ips);
                    item.IPCount = ips.Length.ToString();
                    item.PrimaryGateway = config.DefaultIpGateway?.FirstOrDefault() ?? "(none)";
                    item.IsDHCPEnabled = config.DhcpEnabled;
                    item.DHCPEnabled = config.DhcpEnabled ? "Yes" : "No";
                    item.DHCPServer = config.DhcpEnabled ? config.DhcpServer : "(none)";
                    item.DHCPLeaseObtained = FormatDate(config.DhcpLeaseObtained);
                    item.DHCPLeaseExpires = config.DhcpEnabled ? FormatDate(config.DhcpLeaseExpires) : "(none)";
                    item.DNSServers = NetworkingController.AssembleDnsServerList(config.DnsServerSearchOrder);
                    item.DNSHostName = config.DnsHostName;
                    item.DNSDomain = config.DnsDomain;
                    item.DNSSuffixSearchOrder = NetworkingController.AssembleDnsSuffixSearchOrderList(config.DnsDomainSuffixSearchOrder);

                    if (statistics.TryGetValue(info.AdapterId, out var stat))
                        UpdateStatistics(item, stat);

                    item.IsActive = true;
                }

                DeleteInactiveItems();
            }
            catch (Exception ex)
            {
                LoggingService.WriteException("Error reading the network adapters", ex);
            }
            finally
            {
                base.ProcessData();
            }
        }

        /// <summary>
        /// Each rate is worked out before the row's raw counter and timestamp are overwritten;
        /// on the first sample of a row every rate is 0.
        /// </summary>
        private void UpdateStatistics(INetworkingModel item, Prisarex.Models.Hardware.Network.INetworkStatisticInfo stat)
        {
            var before = item.TimestampSys100Ns;
            var now = stat.TimestampSys100Ns;
            double Rate(long n2, long n1) => MSPerformanceAlgorithms.CalculatePerfCounter(n2, now, n1, before);
            string Bytes(long n2, long n1) => $"{StringHelper.FormatUnitValue(Rate(n2, n1), Units.InKb, _userSettings.FloatingPoint, _userSettings.MaxBeforeDecimal)}/s";
            string Packets(long n2, long n1) => StringHelper.FormatPrecision(Rate(n2, n1), _userSettings.FloatingPoint);

            item.BytesTotalPerSecCalculated = Rate(stat.BytesTotalPerSec, item.BytesTotalPerSec);
            item.BytesTotalPerSecFormatted = Bytes(stat.BytesTotalPerSec, item.BytesTotalPerSec);
            item.BytesTotalPerSec = stat.BytesTotalPerSec;
            item.BytesReceivedPerSecFormatted = Bytes(stat.BytesReceivedPerSec, item.BytesReceivedPerSec);
            item.BytesReceivedPerSec = stat.BytesReceivedPerSec;
            item.BytesSentPerSecFormatted = Bytes(stat.BytesSentPerSec, item.BytesSentPerSec);
            item.BytesSentPerSec = stat.BytesSentPerSec;

            // The controller leaves the packet total unset: it is received plus sent.
            long packets = stat.PacketsReceivedPerSec + stat.PacketsSentPerSec;
            item.PacketsPerSecFormatted = Packets(packets, item.PacketsPerSec);
            item.PacketsPerSec = packets;
            item.PacketsReceivedPerSecFormatted = Packets(stat.PacketsReceivedPerSec, item.PacketsReceivedPerSec);
            item.PacketsReceivedPerSec = stat.PacketsReceivedPerSec;
            item.PacketsSentPerSecFormatted = Packets(stat.PacketsSentPerSec, item.PacketsSentPerSec);
            item.PacketsSentPerSec = stat.PacketsSentPerSec;
            item.PacketsReceivedUnicastPerSecFormatted = Packets(stat.PacketsReceivedUnicastPerSec, item.PacketsReceivedUnicastPerSec);
            item.PacketsReceivedUnicastPerSec = stat.PacketsReceivedUnicastPerSec;
            item.PacketsReceivedNonUnicastPerSecFormatted = Packets(stat.PacketsReceivedNonUnicastPerSec, item.PacketsReceivedNonUnicastPerSec);
            item.PacketsReceivedNonUnicastPerSec = stat.PacketsReceivedNonUnicastPerSec;
            item.PacketsSentUnicastPerSecFormatted = Packets(stat.PacketsSentUnicastPerSec, item.PacketsSentUnicastPerSec);
            item.PacketsSentUnicastPerSec = stat.PacketsSentUnicastPerSec;
            item.PacketsSentNonUnicastPerSecFormatted = Packets(stat.PacketsSentNonUnicastPerSec, item.PacketsSentNonUnicastPerSec);
            item.PacketsSentNonUnicastPerSec = stat.PacketsSentNonUnicastPerSec;

            // Discards, errors and unknown packets are counts since the adapter started.
            item.PacketsReceivedDiscarded = stat.PacketsReceivedDiscarded;
            item.PacketsReceivedDiscardedFormatted = stat.PacketsReceivedDiscarded.ToString("#,##0");
            item.PacketsReceivedErrors = stat.PacketsReceivedErrors;
            item.PacketsReceivedErrorsFormatted = stat.PacketsReceivedErrors.ToString("#,##0");
            item.PacketsReceivedUnknown = stat.PacketsReceivedUnknown;
            item.PacketsReceivedUnknownFormatted = stat.PacketsReceivedUnknown.ToString("#,##0");
            item.PacketsSentDiscarded = stat.PacketsOutboundDiscarded;
            item.PacketsSentDiscardedFormatted = stat.PacketsOutboundDiscarded.ToString("#,##0");
            item.PacketsSentErrors = stat.PacketsOutboundErrors;
            item.PacketsSentErrorsFormatted = stat.PacketsOutboundErrors.ToString("#,##0");
            item.OutputQueueLength = stat.OutputQueueLength;
            item.TimestampSys100Ns = now;

            // -1 (speed unknown) tells the view that the adapter has no utilization to graph.
            item.Utilization = NetworkingController.GetUtilization(item.BytesTotalPerSecCalculated, item.Speed);
            var bits = item.BytesTotalPerSecCalculated * 8;
            if (item.Utilization < 0)
            {
                item.UtilizationPercentage = 0;
                item.UtilizationPercentageFormatted = "(none)";
                item.UtilizationRatio = "(none)";
                return;
            }

            item.UtilizationPercentage = Math.Min(100, item.Utilization * 100);
            item.UtilizationPercentageFormatted = $"{StringHelper.FormatPrecision(item.UtilizationPercentage, _userSettings.FloatingPoint)}%";
            item.UtilizationRatio = $"{(bits >= 1000 ? NetworkingController.FormatSpeed((long)bits) : $"{bits:0} b/s")} / {item.SpeedFormatted}";
            _peakUtilization.TryGetValue(item.AdapterId, out var peak);
            _peakUtilization[item.AdapterId] = Math.Max(peak, item.UtilizationPercentage);
        }

        private static string FormatDate(DateTime date)
            => date == DateTime.MinValue ? "(none)" : date.ToString(Assets.Constants.GeneralConstants.DefaultDateTimeFormat);

        /// <summary>
        /// One block of label and value lines per adapter shown, then the base rows.
        /// </summary>
        public override void BuildExportCSV(StringBuilder sb, char delim)
        {
            foreach (var item in FilteredViewItems)
            {
                sb.AppendLine($"Name{delim}{item.Name}");
                sb.AppendLine($"Description{delim}{item.Description}");
                sb.AppendLine($"Status{delim}{item.NetConnectionStatusTooltip}");
                sb.AppendLine($"Speed{delim}{item.SpeedFormatted}");
                sb.AppendLine($"Utilization{delim}{item.UtilizationPercentageFormatted}");
                sb.AppendLine($"MAC Address{delim}{item.MACAddress}");
                sb.AppendLine($"IP Addresses{delim}{item.IPAddresses}");
                sb.AppendLine($"Gateway{delim}{item.PrimaryGateway}");
                sb.AppendLine($"DHCP Enabled{delim}{item.DHCPEnabled}");
                sb.AppendLine($"DHCP Server{delim}{item.DHCPServer}");
                sb.AppendLine($"DNS Servers{delim}{item.DNSServers?.Replace("\n", " ")}");
                sb.AppendLine($"Bytes Total/s{delim}{item.BytesTotalPerSecFormatted}");
                sb.AppendLine($"Bytes Received/s{delim}{item.BytesReceivedPerSecFormatted}");
                sb.AppendLine($"Bytes Sent/s{delim}{item.BytesSentPerSecFormatted}");
                sb.AppendLine($"Packets/s{delim}{item.PacketsPerSecFormatted}");
                sb.AppendLine($"Packets Received Errors{delim}{item.PacketsReceivedErrorsFormatted}");
                sb.AppendLine($"Packets Sent Errors{delim}{item.PacketsSentErrorsFormatted}");
                sb.AppendLine();
            }

            base.BuildExportCSV(sb, delim);
        }
    }
}
