using System;
using System.Linq;
using WindowsDashboard.Logging;
using Xunit;

namespace WindowsDashboard.Tests.Shell
{
    public class LoggingServiceTests
    {
        [Fact]
        public void Preset_WritesTheConnectionTextsForTheMachine_InOrder()
        {
            var log = new LoggingService();

            log.Preset(LogEntryType.ConnectionRequest, "PC-01");
            log.Preset(LogEntryType.Connected, "PC-01");
            log.Preset(LogEntryType.DisconnectionRequest, "PC-01");
            log.Preset(LogEntryType.Disconnected, "PC-01");

            Assert.Equal(new[]
            {
                "PC-01: Connection Request|A connection has been requested to PC-01.",
                "PC-01: Connection Established|A connection to PC-01 has been established.",
                "PC-01: Disconnect Request|A disconnect has been requested from PC-01.",
                "PC-01: Disconnect Successful|The connection to PC-01 has been successfully terminated."
            }, log.Entries.Select(e => $"{e.Title}|{e.Message}"));
            Assert.Equal(new[] { 0, 1, 2, 3 }, log.Entries.Select(e => e.LogTypeSortValue));
        }

        [Fact]
        public void WriteException_WritesAnErrorWithTheExceptionMessageAndDetail()
        {
            var log = new LoggingService();
            Exception error;
            try { throw new InvalidOperationException("Access denied"); }
            catch (Exception e) { error = e; }

            log.WriteException("Error Getting Service References", error);
            log.Write(LogEntryType.Information, "Title", "Message");

            var entry = log.Entries[0];
            Assert.Equal(LogEntryType.Error, entry.LogType);
            Assert.Equal("Error Getting Service References", entry.Title);
            Assert.Equal("Access denied", entry.Message);
            Assert.Contains("InvalidOperationException", entry.Description);
            Assert.Contains(nameof(WriteException_WritesAnErrorWithTheExceptionMessageAndDetail), entry.Description);
            Assert.Equal("", log.Entries[1].Description);
        }
    }
}
