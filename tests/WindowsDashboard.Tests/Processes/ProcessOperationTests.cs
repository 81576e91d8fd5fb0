using System.Linq;
using System.Management;
using Prisarex.WMI.Processes;
using WindowsDashboard.Tests.Wmi;
using Xunit;
using static Prisarex.Models.Enums;

namespace WindowsDashboard.Tests.Processes
{
    /// <summary>The priority menu's data path (ProcessesViewModel.SetProcessPriority) over the WMI stand-in.</summary>
    public class ProcessOperationTests : WmiTest
    {
        [Fact]
        public void SetPriority_ChangesThePriorityOfThatProcessOnly()
        {
            Add("Win32_Process", new { ProcessId = 4u, Handle = "4", Priority = 8u });
            Add("Win32_Process", new { ProcessId = 8u, Handle = "8", Priority = 8u });

            ProcessOperation.SetPriority(Scope, 8, (uint)SetProcessPriority.High);
            ProcessOperation.SetPriority(Scope, 12, (uint)SetProcessPriority.Low);

            var priorities = WmiRepository.Instances(@"root\cimv2", "Win32_Process").Select(p => p.GetPropertyValue("Priority"));
            Assert.Equal(new object[] { 8u, 13u }, priorities);
        }
    }
}
