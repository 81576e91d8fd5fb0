using System;
using System.Runtime.Serialization;

namespace Prisarex.Models.Events
{
    /// <summary>
    /// Serialized data contract for one event log entry.
    /// </summary>
    [DataContract]
    public class EventInfo : IEventInfo
    {
        [DataMember]
        public int RecordNumber { get; set; }

        [DataMember]
        public string LogFile { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public DateTime TimeGenerated { get; set; }

        [DataMember]
        public int EventCode { get; set; }

        /// <summary>
        /// May be null or empty when the entry carries no insertion strings.
        /// </summary>
        [DataMember]
        public string[] InsertionStrings { get; set; }

        [DataMember]
        public string SourceName { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
