using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.Serialization;
using Prisarex.Models.Processes;
using Prisarex.WMI.Processes;
using Xunit;
using static Prisarex.Models.Enums;

namespace WindowsDashboard.Tests.Wmi
{
    public class ProcessTests : WmiTest
    {
        private static T AllOn<T>() where T : new()
        {
            var config = new T();
            foreach (var p in typeof(T).GetProperties()) p.SetValue(config, p.PropertyType == typeof(bool) ? (object)true : 1);
            return config;
        }

        private void AddProcess(uint id, uint parent, string name = "app.exe") =>
            Add("Win32_Process", new { ProcessId = id, ParentProcessId = parent, Handle = id.ToString(), Name = name, CommandLine = name + " /x", User = "bob", Domain = "PC" });

        [Fact]
        public void ProcessDataInfoProvider_ListsAllOrOneProcess()
        {
            AddProcess(4, 0, "a.exe");
            AddProcess(8, 4, "b.exe");
            var config = AllOn<ProcessDataConfig>();

            Assert.Equal(new[] { "a.exe", "b.exe" }, Pull(new ProcessDataInfoProvider(Scope, config)).Select(p => p.Name));
            var one = Pull(new ProcessDataInfoProvider(Scope, config, 8)).Single();
            Assert.Equal(4, one.ParentProcessId);
            Assert.Equal("b.exe /x", one.CommandLine);
        }

        [Fact]
        public void ProcessDataInfoProvider_ConfigFlagOffDropsThePropertyFromTheQuery()
        {
            AddProcess(4, 0);
            var config = AllOn<ProcessDataConfig>();
            config.CommandLine = false;
            var provider = new ProcessDataInfoProvider(Scope, config);

            Assert.DoesNotContain("CommandLine", provider.Searcher.Query.QueryString);
            var process = Pull(provider).Single();
            Assert.Null(process.CommandLine);
            Assert.Equal("app.exe", process.Name);
        }

        [Fact]
        public void ProcessPerfDataProvider_ReadsTheCountersOfOneProcess()
        {
            Add("Win32_PerfRawData_PerfProc_Process", new { IDProcess = 4, Name = "a", WorkingSet = 100ul, ThreadCount = 3 });
            Add("Win32_PerfRawData_PerfProc_Process", new { IDProcess = 8, Name = "b", WorkingSet = 200ul, ThreadCount = 5 });

            var perf = Pull(new ProcessPerfDataProvider(Scope, AllOn<ProcessPerfDataConfig>(), 8)).Single();

            Assert.Equal("b", perf.Name);
            Assert.Equal(200L, perf.WorkingSet);
            Assert.Equal(5, perf.ThreadCount);
        }

        [Fact]
        public void ProcessConfig_KeepsItsFlagsThroughADataContractRoundTrip()
        {
            var serializer = new DataContractSerializer(typeof(ProcessConfig));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, new ProcessConfig(new ProcessDataConfig { CommandLine = true }, new ProcessPerfDataConfig { VirtualBytesPeak = true }));
            stream.Position = 0;

            var config = (ProcessConfig)serializer.ReadObject(stream);

            Assert.True(config.ProcessDataConfig.CommandLine);
            Assert.True(config.ProcessPerfDataConfig.VirtualBytesPeak);
        }

        [Fact]
        public void ThreadInfoProvider_ReadsTheThreadsOfOneProcess()
        {
            Add("Win32_PerfRawData_PerfProc_Thread", new { IDProcess = 4, IDThread = 10, Name = "a/0", ContextSwitchesPersec = 77, ThreadState = 5, ThreadWaitReason = 6 });
            Add("Win32_PerfRawData_PerfProc_Thread", new { IDProcess = 8, IDThread = 11, Name = "b/0" });

            var thread = Pull(new ThreadInfoProvider(Scope, "", "4")).Single();

            Assert.Equal(10, thread.IdThread);
            Assert.Equal(77, thread.ContextSwitchesPerSec);
            Assert.Equal(5, thread.ThreadState);
            Assert.Equal(6, thread.ThreadWaitReason);
        }

        [Fact]
        public void ModuleInfoProvider_ParsesTheModuleAndProcessReferences()
        {
            Add("CIM_ProcessExecutable", new
            {
                Antecedent = @"\\PC\root\cimv2:CIM_DataFile.Name=""C:\\Windows\\System32\\ntdll.dll""",
                Dependent = @"\\PC\root\cimv2:Win32_Process.Handle=""1234""",
                BaseAddress = 140718000000000ul,
            });

            var module = Pull(new ModuleInfoProvider(Scope)).Single();

            Assert.Equal(@"C:\Windows\System32\ntdll.dll", module.FilePath);
            Assert.Equal(1234, module.IDProcess);
            Assert.Equal(140718000000000ul, module.BaseAddress);
        }

        [Fact]
        public void PushProvider_AddsChangesAndRemovesResultsOnInstanceEvents()
        {
            var provider = new ProcessDataInfoPushProvider(Scope, AllOn<ProcessDataConfig>(), 1);
            var process = Add("Win32_Process", new { ProcessId = 4, Name = "a.exe" });
            Add("Win32_Service", new { ProcessId = 4, Name = "svc" });
            Assert.Equal("a.exe", provider.Results.Single().Name);

            WmiRepository.Change(process, new { Name = "renamed.exe" });
            Assert.Equal("renamed.exe", provider.Results.Single().Name);

            WmiRepository.Remove(process);
            Assert.Empty(provider.Results);
        }

        [Fact]
        public void PushProvider_RequiresAPollingInterval()
        {
            Assert.Contains("polling interval", Assert.Throws<System.Exception>(() => new ProcessDataPerfInfoPushProvider(Scope, new ProcessPerfDataConfig(), 0)).Message);
        }

        [Fact]
        public void KillProcesses_EndsOneProcessOrItsWholeTree()
        {
            AddProcess(4, 0);
            AddProcess(8, 4);
            AddProcess(12, 8);
            AddProcess(16, 0);
            AddProcess(20, 20);

            ProcessOperation.KillProcesses(Scope, 16, ProcessGrouping.Single);
            Assert.Equal(4, WmiRepository.Instances(@"root\cimv2", "Win32_Process").Length);

            ProcessOperation.KillProcesses(Scope, 4, ProcessGrouping.Single);
            ProcessOperation.KillProcesses(Scope, 4, ProcessGrouping.WithChildren);
            ProcessOperation.KillProcesses(Scope, 20, ProcessGrouping.WithChildren);
            Assert.Empty(WmiRepository.Instances(@"root\cimv2", "Win32_Process"));
        }

        [Fact]
        public void ExecuteProcess_AnswersOkOrTheReasonItFailed()
        {
            var exe = Path.GetTempFileName();
            try
            {
                Assert.Equal("ok", ProcessOperation.ExecuteProcess(Scope, $"\"{exe}\" /arg", true));
                Assert.Equal(exe, WmiRepository.Instances(@"root\cimv2", "Win32_Process").Single().GetPropertyValue("ExecutablePath"));
                Assert.Equal("The path was not found.", ProcessOperation.ExecuteProcess(Scope, exe + ".missing", true));
                Assert.Contains("RPC", ProcessOperation.ExecuteProcess(new ManagementScope(@"\\far\root\cimv2", null), exe, true));
            }
            finally
            {
                File.Delete(exe);
            }
        }

        [Fact]
        public void GetProcessOwner_ReadsDomainAndUser()
        {
            AddProcess(4, 0);
            Add("Win32_Process", new { ProcessId = 8 });

            Assert.Equal(@"PC\bob", ProcessOperation.GetProcessOwner(Scope, 4));
            Assert.Equal("", ProcessOperation.GetProcessOwner(Scope, 8));
        }
    }
}
