using System;
using Prisarex.Extensions;
using Prisarex.Models.Events;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Events.Models;
using static WindowsDashboard.Enums;

namespace WindowsDashboard.Modules.Events.Controllers
{
    /// <summary>
    /// Turns Win32_NTLogEvent rows into event rows and builds the online support links for an event.
    /// </summary>
    public static class EventsController
    {
        /// <summary>
        /// Maps the log's Type text ("Information", "Warning", "Error", "Critical", "Audit Success",
        /// "Audit Failure") to EventTypes; any other text is Unknown.
        /// </summary>
        public static EventTypes GetEventType(string type)
        {
            var text = (type ?? "").ToLowerInvariant();
            if (text.Contains("audit")) return EventTypes.Audit;
            if (text.Contains("critical")) return EventTypes.Critical;
            if (text.Contains("error")) return EventTypes.Error;
            if (text.Contains("warning")) return EventTypes.Warn;
            return text.Contains("information") ? EventTypes.Info : EventTypes.Unknown;
        }

        public static IEventModel CreateModel(IEventInfo info)
        {
            var type = GetEventType(info.Type);
            var message = (info.Message ?? "").Trim();
            return new EventModel
            {
                RecordNumber = info.RecordNumber,
                RecordNumberFormatted = info.RecordNumber.ToString("#,##0"),
                LogFile = info.LogFile,
                Type = type,
                TypeOrdinal = (int)type,
                TypeName = type.ToDescription(),
                // The audit rows keep the log's own text, which tells success from failure.
                TypeTooltip = info.Type,
                TimeGenerated = info.TimeGenerated,
                EventCode = info.EventCode,
                SourceName = info.SourceName,
                InsertionStrings = string.Join(", ", info.InsertionStrings ?? new string[0]),
                Message = message.Replace("\r", "").Replace("\n", " "),
                MessageTooltip = message,
                IsActive = true
            };
        }

        public static string GetSupportUrl(EventSupportLink type, IEventModel evt)
        {
            var source = Uri.EscapeDataString(evt.SourceName ?? "");
            switch (type)
            {
                case EventSupportLink.MicrosoftTechnet:
                    return $"https://social.technet.microsoft.com/Search/en-US?query=event%20id%20{evt.EventCode}%20{source}";
                case EventSupportLink.EventIDNet:
                    return $"http://www.eventid.net/display.asp?eventid={evt.EventCode}&source={source}";
                default:
                    return $"https://support.microsoft.com/search/results?query=event%20id%20{evt.EventCode}%20{source}";
            }
        }

        /// <summary>
        /// Opens the chosen support page for the event in the browser.
        /// </summary>
        public static void GetSupportLink(EventSupportLink type, IEventModel evt)
        {
            if (evt == null)
                return;

            new ExecuteLinkCommand().Execute(GetSupportUrl(type, evt));
        }
    }
}
