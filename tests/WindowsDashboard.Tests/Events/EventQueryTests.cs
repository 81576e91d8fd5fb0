using System;
using System.Linq;
using Prisarex.WMI.Events;
using WindowsDashboard.Tests.Wmi;
using Xunit;

namespace WindowsDashboard.Tests.Events
{
    public class EventQueryTests : WmiTest
    {
        private static void AddEvent(int record, string log, double hoursAgo, string type = "Information") =>
            Add("Win32_NTLogEvent", new
            {
                RecordNumber = record, Logfile = log, Type = type, EventCode = 7036, SourceName = "Service Control Manager",
                Message = "started", InsertionStrings = new[] { "a", "b" },
                TimeGenerated = DateTime.UtcNow.AddHours(-hoursAgo).ToString("yyyyMMddHHmmss.ffffff") + "-000"
            });

        [Fact]
        public void EventInfoProvider_ReturnsTheThreeLogsWithinTheRange()
        {
            AddEvent(1, "Application", 1, "Error");
            AddEvent(2, "Security", 47, "Audit Failure");
            AddEvent(3, "System", 49);
            AddEvent(4, "Setup", 1);
            var provider = new EventInfoProvider(Scope);

            provider.UpdateQuery(DateTime.Now.AddHours(-48), DateTime.Now);
            provider.Refresh();

            Assert.Equal(new[] { 1, 2 }, provider.Results.Select(e => e.RecordNumber).OrderBy(r => r));
            var first = provider.Results.Single(e => e.RecordNumber == 1);
            Assert.Equal("Error", first.Type);
            Assert.Equal(new[] { "a", "b" }, first.InsertionStrings);
            Assert.InRange(first.TimeGenerated, DateTime.Now.AddHours(-1.1), DateTime.Now.AddHours(-0.9));
        }
    }
}
