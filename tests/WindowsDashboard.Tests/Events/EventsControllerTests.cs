using Prisarex.Models.Events;
using WindowsDashboard.Modules.Events.Controllers;
using Xunit;
using static WindowsDashboard.Enums;

namespace WindowsDashboard.Tests.Events
{
    public class EventsControllerTests
    {
        [Theory]
        [InlineData("Information", EventTypes.Info)]
        [InlineData("Warning", EventTypes.Warn)]
        [InlineData("Error", EventTypes.Error)]
        [InlineData("Critical", EventTypes.Critical)]
        [InlineData("Audit Failure", EventTypes.Audit)]
        [InlineData(null, EventTypes.Unknown)]
        public void CreateModel_MapsTheLogTypeText(string type, EventTypes expected)
        {
            var model = EventsController.CreateModel(new EventInfo { Type = type, RecordNumber = 1234, Message = "a\r\nb" });

            Assert.Equal(expected, model.Type);
            Assert.Equal((int)expected, model.TypeOrdinal);
            Assert.Equal("1,234", model.RecordNumberFormatted);
            Assert.Equal("a b", model.Message);
            Assert.Equal("", model.InsertionStrings);
        }

        [Fact]
        public void GetSupportUrl_NamesTheEventCodeAndSourceForEachSite()
        {
            var evt = EventsController.CreateModel(new EventInfo { EventCode = 1000, SourceName = "Application Error" });

            Assert.Equal("http://www.eventid.net/display.asp?eventid=1000&source=Application%20Error",
                         EventsController.GetSupportUrl(EventSupportLink.EventIDNet, evt));
            Assert.Contains("query=event%20id%201000%20Application%20Error", EventsController.GetSupportUrl(EventSupportLink.MicrosoftSupport, evt));
            Assert.StartsWith("https://social.technet.microsoft.com/", EventsController.GetSupportUrl(EventSupportLink.MicrosoftTechnet, evt));
        }
    }
}
