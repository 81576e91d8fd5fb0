using WindowsDashboard.Modules.Sessions.Controllers;
using Xunit;

namespace WindowsDashboard.Tests.Sessions
{
    public class SessionControllerTests
    {
        /// <summary>
        /// The state column's tooltip: both spellings of a state share one text, the match is
        /// case-sensitive, and an unknown or missing state gets the fallback text.
        /// </summary>
        [Fact]
        public void GetTooltip_MatchesEachStateExactly()
        {
            Assert.Equal("A user is logged on to the session.", SessionController.GetTooltip("Active"));
            Assert.Equal(SessionController.GetTooltip("Listen"), SessionController.GetTooltip("Listening"));
            Assert.Equal(SessionController.GetTooltip("Init"), SessionController.GetTooltip("Initializing"));
            Assert.NotEqual(SessionController.GetTooltip("Disconnected"), SessionController.GetTooltip("Connected"));

            var fallback = SessionController.GetTooltip(null);
            Assert.Equal(fallback, SessionController.GetTooltip("active"));
            Assert.NotEqual(fallback, SessionController.GetTooltip("Down"));
        }
    }
}
