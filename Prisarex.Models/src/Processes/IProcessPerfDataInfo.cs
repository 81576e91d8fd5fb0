namespace Prisarex.Models.Processes
{
    /// <summary>
    /// Contract for one process performance sample.
    /// </summary>
    public interface IProcessPerfDataInfo : IProcessInfoBase
    {
        /// <summary>
        /// ulong so large cycle counts fit.
        /// </summary>
        ulong CycleTimes { get; set; }
        int HandleCount { get; set; }
        long IODataBytesPerSec { get; set; }
        long IODataOperationsPerSec { get; set; }
        long IOOtherBytesPerSec { get; set; }
        long IOOtherOperationsPerSec { get; set; }
        long IOReadBytesPerSec { get; set; }
        long IOReadOperationsPerSec { get; set; }
        long IOWriteBytesPerSec { get; set; }
        long IOWriteOperationsPerSec { get; set; }
        int PageFaultsPerSec { get; set; }
        long PageFileBytes { get; set; }
        long PageFileBytesPeak { get; set; }
        /// <summary>
        /// Pool sizes are int here, while page file and virtual sizes are long.
        /// </summary>
        int PoolNonpagedBytes { get; set; }
        int PoolPagedBytes { get; set; }
        long PrivateBytes { get; set; }
        int ThreadCount { get; set; }
        long VirtualBytes { get; set; }
        long VirtualBytesPeak { get; set; }
        long WorkingSet { get; set; }
        long WorkingSetPeak { get; set; }
        long WorkingSetPrivate { get; set; }
    }
}
