using System.Linq;
using System.Management;
using Prisarex.WMI.Services;
using Xunit;
using static Prisarex.Models.Enums;

namespace WindowsDashboard.Tests.Wmi
{
    public class ServiceTests : WmiTest
    {
        private void AddService(string name, string state = "Stopped") =>
            Add("Win32_Service", new { Name = name, DisplayName = name + " display", State = state, StartMode = "Manual", AcceptPause = true, AcceptStop = true });

        private static string Ref(string name) => $@"\\PC\root\cimv2:Win32_Service.Name=""{name}""";

        [Fact]
        public void ServiceInfoProvider_FindsByNameOrDisplayNameAndFollowsDependencies()
        {
            AddService("rpc");
            AddService("dns", "Running");
            AddService("o'brien");
            Add("Win32_DependentService", new { Antecedent = Ref("rpc"), Dependent = Ref("dns") });

            Assert.Equal("Running", Pull(new ServiceInfoProvider(Scope, "dns display", ServiceGrouping.All)).Single().State);
            Assert.Equal("Running", Pull(new ServiceInfoProvider(Scope, "dns")).Single().State);
            Assert.Equal("o'brien display", Pull(new ServiceInfoProvider(Scope, "o'brien display")).Single().DisplayName);
            Assert.Equal("dns display", Pull(new ServiceInfoProvider(Scope, "rpc", ServiceGrouping.Dependent)).Single().DisplayName);
            Assert.Equal("rpc display", Pull(new ServiceInfoProvider(Scope, "dns", ServiceGrouping.Antecedent)).Single().DisplayName);
            Assert.Empty(Pull(new ServiceInfoProvider(Scope)));
        }

        [Fact]
        public void ServiceOperation_StartsStopsPausesAndResumesOrThrowsWhenRefused()
        {
            AddService("spooler");

            ServiceOperation.StartService(Scope, "spooler");
            Assert.Equal("Running", ServiceOperation.GetServiceState(Scope, "spooler"));
            ServiceOperation.PauseService(Scope, "spooler");
            Assert.Equal("Paused", ServiceOperation.GetServiceState(Scope, "spooler"));
            ServiceOperation.ResumeService(Scope, "spooler");
            Assert.Equal("Running", ServiceOperation.GetServiceState(Scope, "spooler"));
            ServiceOperation.StopService(Scope, "spooler");
            Assert.Equal("Stopped", ServiceOperation.GetServiceState(Scope, "spooler"));
            Assert.Contains("return code 6", Assert.Throws<ManagementException>(() => ServiceOperation.StopService(Scope, "spooler")).Message);
            Assert.Equal("", ServiceOperation.GetServiceState(Scope, "missing"));
        }
    }
}
