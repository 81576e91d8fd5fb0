namespace Prisarex.Models.Processes
{
    /// <summary>
    /// Fields shared by process, thread and module samples.
    /// </summary>
    public interface IProcessInfoBase
    {
        int IDProcess { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        ulong ElapsedTime { get; set; }
        int PriorityBase { get; set; }
        long PercentPrivilegedTime { get; set; }
        long PercentProcessorTime { get; set; }
        long PercentUserTime { get; set; }
        /// <summary>
        /// TimestampSys100Ns and TimestampObject are raw 100-nanosecond counters; percentages need
        /// two samples.
        /// </summary>
        ulong TimestampSys100Ns { get; set; }
        ulong TimestampObject { get; set; }
    }
}
