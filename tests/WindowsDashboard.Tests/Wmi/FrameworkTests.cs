using System;
using System.Collections.Generic;
using System.Management;
using System.Threading.Tasks;
using Prisarex.Models.Hardware.Network;
using Prisarex.Models.Processes;
using Prisarex.WMI.Events;
using Prisarex.WMI.Framework;
using Prisarex.WMI.Hardware.Network;
using Prisarex.WMI.Processes;
using Xunit;

namespace WindowsDashboard.Tests.Wmi
{
    /// <summary>The rules the providers rest on: query text, value conversion and event dispatch.</summary>
    public class FrameworkTests : WmiTest
    {
        [Fact]
        public void PullQuery_ListsActivePropertiesAndWrapsEachClause()
        {
            var all = new NetworkAdapterInfoProvider(Scope, 5.1);
            var one = new NetworkAdapterConfigurationInfoProvider(Scope, 7);

            Assert.Equal("SELECT Index, InterfaceIndex, Availability, MACAddress, Name, NetConnectionID, NetConnectionStatus, Speed, Status FROM Win32_NetworkAdapter WHERE ((AdapterTypeID = 0)) AND ((NetConnectionID IS NOT NULL))", all.Searcher.Query.QueryString);
            Assert.EndsWith(", MACAddress FROM Win32_NetworkAdapterConfiguration WHERE (InterfaceIndex=7)", one.Searcher.Query.QueryString);
        }

        [Fact]
        public void PushQuery_WatchesOnlyItsClass()
        {
            var watcher = new WmiEventWatcher(Scope, "SELECT * FROM __InstanceOperationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_Service'");
            var seen = new List<string>();
            watcher.ItemsAdded += (s, e) => seen.Add("added " + ((ManagementBaseObject)s)["Name"]);
            watcher.ItemsModified += (s, e) => seen.Add("modified " + ((ManagementBaseObject)s)["State"]);
            watcher.ItemsDeleted += (s, e) => seen.Add("deleted " + ((ManagementBaseObject)s)["Name"]);
            watcher.Start();

            var service = Add("Win32_Service", new { Name = "dns", State = "Stopped" });
            Add("Win32_Process", new { Name = "other" });
            WmiRepository.Change(service, new { State = "Running" });
            WmiRepository.Remove(service);
            watcher.Stop();
            Add("Win32_Service", new { Name = "late" });

            Assert.Equal(new[] { "added dns", "modified Running", "deleted dns" }, seen);
        }

        [Fact]
        public void PushResults_KeepEveryItemOfEventsArrivingTogether()
        {
            var provider = new ProcessDataInfoPushProvider(Scope, new ProcessDataConfig { ProcessId = true }, 1);
            Parallel.For(0, 2000, i => Add("Win32_Process", new { ProcessId = i }));

            Assert.Equal(2000, provider.Results.Length);
        }

        [Fact]
        public void ProcessWmiProperty_ConvertsNumbersDatesArraysAndEnums()
        {
            var adapter = new NetworkAdapterConfigurationInfo();
            adapter.ProcessWmiProperty(7u, "InterfaceIndex");
            adapter.ProcessWmiProperty("True", "DhcpEnabled");
            adapter.ProcessWmiProperty("20240102030405.000000+060", "DhcpLeaseObtained");
            adapter.ProcessWmiProperty(new[] { "8.8.8.8" }, "DnsServerSearchOrder");
            adapter.ProcessWmiProperty(null, "DnsDomain");
            adapter.ProcessWmiProperty((uint)2, "TcpipNetbiosOptions");

            Assert.Equal((7, true), (adapter.InterfaceIndex, adapter.DhcpEnabled));
            Assert.Equal(new DateTime(2024, 1, 2, 2, 4, 5, DateTimeKind.Utc), adapter.DhcpLeaseObtained.ToUniversalTime());
            Assert.Equal(new[] { "8.8.8.8" }, adapter.DnsServerSearchOrder);
            Assert.Null(adapter.DnsDomain);
            Assert.Equal(Prisarex.Models.Enums.NetbiosOptions.DisableNetbios, adapter.TcpipNetbiosOptions);
        }

        [Fact]
        public void Pull_SkipsAPropertyTheResultLacksAndKeepsResultsWhenTheQueryFails()
        {
            Add("Win32_NTLogEvent", new { RecordNumber = 5u, Logfile = "System" });
            var provider = new EventInfoProvider(Scope, 5);
            provider.UpdateQuery(DateTime.Now, DateTime.Now);

            var entry = Assert.Single(Pull(provider));
            Assert.Equal((5, "System", default(DateTime), null), (entry.RecordNumber, entry.LogFile, entry.TimeGenerated, entry.Message));

            WmiRepository.Machines.Remove(".");
            Assert.Same(entry, Assert.Single(Pull(provider)));
        }
    }
}
