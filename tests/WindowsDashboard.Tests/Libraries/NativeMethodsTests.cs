using System;
using Prisarex.NativeMethods.Extensions.Services;
using Prisarex.NativeMethods.Extensions.SystemInfo;
using Prisarex.NativeMethods.Extensions.TerminalServices;
using Xunit;

namespace WindowsDashboard.Tests.Libraries
{
    /// <summary>
    /// The Win32 calls run only on Windows; these are the rules that turn their numbers into what
    /// the modules read.
    /// </summary>
    public class NativeMethodsTests
    {
        [Fact]
        public void ServiceStatus_GivesTheStateAndStartModeTextsTheServicesPageSwitchesOn()
        {
            var running = ServiceHelper.FromStatus("svc", "Service", new ServiceHelper.ServiceStatusProcess
                { ServiceType = 0x20, CurrentState = 4, ControlsAccepted = 0x3, ProcessId = 812 });
            var paused = ServiceHelper.FromStatus("svc", "Service", new ServiceHelper.ServiceStatusProcess
                { ServiceType = 0x10, CurrentState = 7, ControlsAccepted = 0x1 });

            Assert.Equal("ServiceRunning", running.State);
            Assert.Equal("ServiceWin32ShareProcess", running.ServiceType);
            Assert.Equal(812, running.ProcessId);
            Assert.True(running.AcceptStop && running.AcceptPause);
            Assert.Equal("ServicePaused", paused.State);
            Assert.True(paused.AcceptStop);
            Assert.False(paused.AcceptPause);
            Assert.Equal("ServiceStopped", ServiceHelper.FromStatus("s", "s", new ServiceHelper.ServiceStatusProcess { CurrentState = 1 }).State);
            Assert.Equal(new[] { "ServiceAutoStart", "ServiceDemandStart", "ServiceDisabled" },
                new[] { ServiceHelper.StartModeText(2), ServiceHelper.StartModeText(3), ServiceHelper.StartModeText(4) });
        }

        [Fact]
        public void SessionInfo_NamesTheStateWithoutPrefix_KeepsConnectTimeUtc_AndMarksTheConsoleLocal()
        {
            var connect = new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc);
            var info = new TerminalServicesHelper.WtsInfo
            {
                State = 4, SessionId = 2, Domain = "OFFICE", UserName = "ann", IncomingBytes = 10,
                ConnectTime = connect.ToFileTimeUtc(),
                LastInputTime = connect.AddMinutes(5).ToFileTimeUtc(),
                CurrentTime = connect.AddMinutes(20).ToFileTimeUtc()
            };

            var rdp = TerminalServicesHelper.ToSessionInfo(info, "LAPTOP", 2);
            var console = TerminalServicesHelper.ToSessionInfo(new TerminalServicesHelper.WtsInfo { State = 6 }, "", 0);

            Assert.Equal("Disconnected", rdp.ConnectionState);
            Assert.Equal(connect, rdp.ConnectTime);
            Assert.Equal(DateTimeKind.Utc, rdp.ConnectTime.Kind);
            Assert.Equal(TimeSpan.FromMinutes(15), rdp.IdleTime);
            Assert.Equal(@"OFFICE\ann", rdp.UserAccount);
            Assert.False(rdp.IsLocal);
            Assert.Equal("Listen", console.ConnectionState);
            Assert.True(console.IsLocal);
            Assert.Equal(DateTime.MinValue, console.ConnectTime);
            Assert.Equal(DateTime.MinValue, console.LastInputTime);
            Assert.Equal(TimeSpan.Zero, console.IdleTime);
        }

        [Fact]
        public void MemoryInfo_TurnsPageCountsIntoBytes()
        {
            var memory = SystemInfoHelper.ToMemoryUsageInfo(new SystemInfoHelper.PerformanceInformation
            {
                PageSize = (UIntPtr)4096, CommitTotal = (UIntPtr)1000, CommitLimit = (UIntPtr)3000,
                PhysicalAvailable = (UIntPtr)500, SystemCache = (UIntPtr)200, KernelPaged = (UIntPtr)30, KernelNonpaged = (UIntPtr)10
            }, 42);

            Assert.Equal(new long[] { 4096000, 12288000, 2048000, 819200, 122880, 40960 },
                new[] { memory.CommittedBytes, memory.CommitLimit, memory.AvailableBytes, memory.CacheBytes, memory.PoolPagedBytes, memory.PoolNonpagedBytes });
            Assert.Equal(42UL, memory.TimestampSys100Ns);
        }
    }
}
