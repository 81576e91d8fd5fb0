using System.IO;
using Prisarex.AstronomyV3.SettingsManager;
using Xunit;

namespace WindowsDashboard.Tests.Libraries
{
    public class SettingsProviderTests
    {
        private class Settings : ISettings
        {
            public string Machine { get; set; } = "PC-01";
            public int FontSize { get; set; } = 12;
        }

        [Fact]
        public void SaveSettings_WritesEachPublicPropertyAsNameValue_CreatingItsFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "sub");
            var file = Path.Combine(dir, "usersettings.test");

            new SettingsProvider(file).SaveSettings(new Settings());

            Assert.Equal(new[] { "Machine:PC-01", "FontSize:12" }, File.ReadAllLines(file));
            Directory.Delete(Path.GetDirectoryName(dir), true);
        }

        [Fact]
        public void SaveSettings_WritesABareFileNameInTheCurrentFolder()
        {
            var file = Path.GetRandomFileName();

            new SettingsProvider(file).SaveSettings(new Settings());

            Assert.Equal(new[] { "Machine:PC-01", "FontSize:12" }, File.ReadAllLines(file));
            File.Delete(file);
        }
    }
}
