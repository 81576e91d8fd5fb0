using System;
using WindowsDashboard.Modules.Processes.Commands;
using WindowsDashboard.Modules.Processes.Models;
using Xunit;

namespace WindowsDashboard.Tests.Processes
{
    /// <summary>
    /// The process context menu's rules (ProcessMenuCommand over IProcessContextMenu). Needs 001 in
    /// this project (see the csproj).
    /// </summary>
    public class ProcessCommandsTests
    {
        private class Menu : IProcessContextMenu
        {
            public string Calls = "";
            public bool CanKill;
            public ProcessMenuCommand ProcessMenuCommand => null;
            public void ListProcesses() => Calls += "List ";
            public bool CanListProcesses() => true;
            public void EndProcess() => Calls += "End ";
            public void EndProcessTree() => Calls += "Tree ";
            public bool CanKillProcesses() => CanKill;
            public void ShowProcessorAffinity() => Calls += "Affinity ";
            public bool CanShowProcessorAffinity() => false;
            public void AttachDebugger() => Calls += "Debugger ";
            public bool AllowAdvancedMenuOptions() => false;
            public void ExecuteTask() => Calls += "Task ";
            public void OpenFileLocation() => Calls += "Location ";
            public void ShowFileProperties() => Calls += "Properties ";
            public void SearchOnline() => Calls += "Search ";
        }

        [Fact]
        public void ProcessMenu_RoutesEachEntryAndGatesItByTheViewModel()
        {
            var menu = new Menu();
            var command = new ProcessMenuCommand(menu);

            Assert.True(command.CanExecute("ExecuteTask"));
            Assert.False(command.CanExecute("EndProcessTree"));
            Assert.False(command.CanExecute("OpenFileProperties"));
            Assert.False(command.CanExecute(null));
            menu.CanKill = true;
            Assert.True(command.CanExecute("EndProcess"));
            Assert.Throws<ArgumentException>(() => command.CanExecute("Kill"));

            foreach (var option in Enum.GetNames(typeof(ProcessMenuOptionType)))
                command.Execute(option);
            Assert.Equal("List End Tree Debugger Affinity Location Search Properties Task ", menu.Calls);
        }
    }
}
