using System;

namespace Prisarex.Models.Events
{
    /// <summary>
    /// Contract for one event log entry.
    /// </summary>
    public interface IEventInfo
    {
        int RecordNumber { get; set; }
        string LogFile { get; set; }
        string Type { get; set; }
        DateTime TimeGenerated { get; set; }
        int EventCode { get; set; }
        /// <summary>
        /// Array of message substitution values, possibly null.
        /// </summary>
        string[] InsertionStrings { get; set; }
        string SourceName { get; set; }
        string Message { get; set; }
    }
}
