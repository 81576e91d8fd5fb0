using System.Collections.Generic;
using WindowsDashboard.Modules.InstalledApps.Controllers;
using WindowsDashboard.Modules.InstalledApps.Models;
using Xunit;

namespace WindowsDashboard.Tests.InstalledApps
{
    public class InstalledAppsModuleTests
    {
        [Fact]
        public void OptionalFeature_InstallStateText_FollowsTheState_AndIsAnnounced()
        {
            var feature = new OptionalFeatureModel();
            var changed = new List<string>();
            feature.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            var texts = new List<string> { feature.InstallStateText };
            foreach (var state in new[] { 1, 2, 3, 4 })
            {
                feature.InstallState = state;
                texts.Add(feature.InstallStateText);
            }

            Assert.Equal(new[] { "Unknown", "Enabled", "Disabled", "Absent", "Unknown" }, texts);
            Assert.Equal(4, changed.FindAll(n => n == "InstallStateText").Count);
        }

        [Fact]
        public void SplitCommandLine_EndsTheProgramAtExe_WithOrWithoutQuotes()
        {
            Assert.Equal(new[] { @"c:\program files\app\unins000.exe", "/silent" },
                InstalledApplicationController.SplitCommandLine(@"c:\program files\app\unins000.exe /silent"));
            Assert.Equal(new[] { @"C:\Tools\setup.exe", "/modify" },
                InstalledApplicationController.SplitCommandLine("\"C:\\Tools\\setup.exe\" /modify"));
            Assert.Equal(new[] { "msiexec.exe", "/x{1}" }, InstalledApplicationController.SplitCommandLine("msiexec.exe /x{1}"));
            Assert.Equal(new[] { @"c:\app\remove.cmd", "" }, InstalledApplicationController.SplitCommandLine(@"c:\app\remove.cmd"));
        }
    }
}
