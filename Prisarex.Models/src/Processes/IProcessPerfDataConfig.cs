namespace Prisarex.Models.Processes
{
    /// <summary>
    /// Flags that choose which performance fields to collect; true means collect.
    /// </summary>
    public interface IProcessPerfDataConfig
    {
        bool Description { get; set; }
        bool ElapsedTime { get; set; }
        bool HandleCount { get; set; }
        bool IDProcess { get; set; }
        bool IODataBytesPerSec { get; set; }
        bool IODataOperationsPerSec { get; set; }
        bool IOOtherBytesPerSec { get; set; }
        bool IOOtherOperationsPerSec { get; set; }
        bool IOReadBytesPerSec { get; set; }
        bool IOReadOperationsPerSec { get; set; }
        bool IOWriteBytesPerSec { get; set; }
        bool IOWriteOperationsPerSec { get; set; }
        bool Name { get; set; }
        bool PageFileBytes { get; set; }
        bool PageFileBytesPeak { get; set; }
        bool PageFaultsPerSec { get; set; }
        bool PercentPrivilegedTime { get; set; }
        bool PercentProcessorTime { get; set; }
        bool PercentUserTime { get; set; }
        bool PoolNonpagedBytes { get; set; }
        bool PoolPagedBytes { get; set; }
        bool PriorityBase { get; set; }
        bool PrivateBytes { get; set; }
        bool ThreadCount { get; set; }
        /// <summary>
        /// Named with an underscore, unlike TimestampSys100Ns on the data side, so name-based
        /// matching must handle both forms.
        /// </summary>
        bool Timestamp_Sys100NS { get; set; }
        bool VirtualBytes { get; set; }
        bool VirtualBytesPeak { get; set; }
        bool WorkingSet { get; set; }
        bool WorkingSetPeak { get; set; }
        bool WorkingSetPrivate { get; set; }
        /// <summary>
        /// WorkingSetShared has a flag but no matching property in IProcessPerfDataInfo.
        /// </summary>
        bool WorkingSetShared { get; set; }
    }
}
