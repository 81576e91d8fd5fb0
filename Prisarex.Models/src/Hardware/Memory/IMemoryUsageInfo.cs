namespace Prisarex.Models.Hardware.Memory
{
    /// <summary>
    /// Contract for one memory performance sample.
    /// </summary>
    public interface IMemoryUsageInfo
    {
        long AvailableBytes { get; set; }
        long CacheBytes { get; set; }
        long CacheBytesPeak { get; set; }
        long CommittedBytes { get; set; }
        long CommitLimit { get; set; }
        long PoolNonpagedBytes { get; set; }
        long PoolPagedBytes { get; set; }
        long PoolPagedResidentBytes { get; set; }
        long SystemCacheResidentBytes { get; set; }
        long SystemCodeResidentBytes { get; set; }
        long SystemCodeTotalBytes { get; set; }
        long SystemDriverResidentBytes { get; set; }
        long SystemDriverTotalBytes { get; set; }
        /// <summary>
        /// Sample timestamp in 100-nanosecond units; the gap between two samples gives the elapsed
        /// time for rate maths.
        /// </summary>
        ulong TimestampSys100Ns { get; set; }
    }
}
