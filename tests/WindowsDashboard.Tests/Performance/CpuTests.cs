using System;
using System.Linq;
using System.Management;
using Prisarex.Extensions;
using Prisarex.WMI.Hardware.Processor;
using WindowsDashboard.Tests.Wmi;
using Xunit;

namespace WindowsDashboard.Tests.Performance
{
    public class CpuTests : WmiTest
    {
        /// <summary>
        /// The Performance page's per-processor figures: each processor's raw counters against its
        /// own previous sample, _Total being the last result.
        /// </summary>
        [Fact]
        public void TwoProcessorSamples_GiveProcessorAndPrivilegedTimePerProcessor()
        {
            var cpu0 = Add("Win32_PerfRawData_PerfOS_Processor", new { Name = "0", PercentProcessorTime = 1000L, PercentPrivilegedTime = 100L, Timestamp_Sys100NS = 10000ul });
            var cpu1 = Add("Win32_PerfRawData_PerfOS_Processor", new { Name = "1", PercentProcessorTime = 5000L, PercentPrivilegedTime = 400L, Timestamp_Sys100NS = 10000ul });
            Add("Win32_PerfRawData_PerfOS_Processor", new { Name = "_Total", PercentProcessorTime = 3000L, PercentPrivilegedTime = 250L, Timestamp_Sys100NS = 10000ul });
            var provider = new LogicalProcessorInfoProvider(Scope);
            var first = Pull(provider);

            WmiRepository.Change(cpu0, new { PercentProcessorTime = 1300L, PercentPrivilegedTime = 350L, Timestamp_Sys100NS = 11000ul });
            WmiRepository.Change(cpu1, new { PercentProcessorTime = 5900L, PercentPrivilegedTime = 400L, Timestamp_Sys100NS = 11000ul });
            var second = Pull(provider);

            Assert.Equal("_Total", second.Last().Name);
            var figures = second.Take(2).Select(now =>
            {
                var before = first.Single(f => f.Name == now.Name);
                var processor = MSPerformanceAlgorithms.CalculatePerf100NsecTimerInv(now.PercentProcessorTime, now.TimestampSys100Ns, before.PercentProcessorTime, before.TimestampSys100Ns);
                var privileged = MSPerformanceAlgorithms.CalculatePerf100NsecTimer(now.PercentPrivilegedTime, now.TimestampSys100Ns, before.PercentPrivilegedTime, before.TimestampSys100Ns, 2);
                return $"{now.Name}: {Math.Round(processor, 2)} / {privileged}";
            });
            Assert.Equal(new[] { "0: 70 / 12.5", "1: 10 / 0" }, figures);
        }
    }
}
