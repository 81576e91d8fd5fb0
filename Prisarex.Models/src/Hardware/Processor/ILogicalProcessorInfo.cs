namespace Prisarex.Models.Hardware.Processor
{
    /// <summary>
    /// Contract for one logical processor's time sample.
    /// </summary>
    public interface ILogicalProcessorInfo
    {
        string Name { get; set; }
        long PercentIdleTime { get; set; }
        long PercentInterruptTime { get; set; }
        long PercentPrivilegedTime { get; set; }
        long PercentProcessorTime { get; set; }
        long PercentUserTime { get; set; }
        /// <summary>
        /// 100-nanosecond timestamp used to turn raw counters between samples into percentages.
        /// </summary>
        ulong TimestampSys100Ns { get; set; }
    }
}
