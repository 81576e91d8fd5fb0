using System;
using Prisarex.Extensions.MVVM.Models;
using static WindowsDashboard.Enums;

namespace WindowsDashboard.Modules.Events.Models
{
    /// <summary>
    /// One event log entry; an entry never changes once written, so the row is filled once.
    /// </summary>
    public class EventModel : ModelBase, IEventModel
    {
        public int RecordNumber { get; set; }
        public string RecordNumberFormatted { get; set; }
        public string LogFile { get; set; }
        public EventTypes Type { get; set; }
        public int TypeOrdinal { get; set; }
        public string TypeName { get; set; }
        public string TypeTooltip { get; set; }
        public DateTime TimeGenerated { get; set; }
        public int EventCode { get; set; }
        public string SourceName { get; set; }
        public string InsertionStrings { get; set; }
        public string Message { get; set; }
        public string MessageTooltip { get; set; }
    }
}
