/*
 * Holds one sample of per-session performance counters as settable properties, with no behavior of
 * its own. Most members are long and fall into Input, Output and Total families that mirror each
 * other, plus protocol cache, memory, paging, processor and thread figures. Name is the only text
 * member, and the timestamp is the only unsigned one.
 */
namespace Prisarex.Models.Sessions
{
    public interface ISessionPerformanceInfo
    {
       long HandleCount { get; set; }
       long InputAsyncFrameError { get; set; }
       long InputAsyncOverflow { get; set; }
       long InputAsyncOverrun { get; set; }
       long InputAsyncParityError { get; set; }
       long InputBytes { get; set; }
       long InputCompressedBytes { get; set; }
       long InputCompressFlushes { get; set; }
       /// <summary>
       /// Compression ratios are stored as long, so any fractional part is lost; a ratio of 2.5
       /// could only be kept as 2 or 3.
       /// </summary>
       long InputCompressionRatio { get; set; }
       long InputErrors { get; set; }
       long InputTimeouts { get; set; }
       long InputTransportErrors { get; set; }
       long InputWaitForOutBuf { get; set; }
       long InputWdBytes { get; set; }
       long InputWdFrames { get; set; }
       /// <summary>
       /// The only string among the counters; it labels the sample rather than measuring anything.
       /// </summary>
       string Name { get; set; }
       long OutputAsyncFrameError { get; set; }
       long OutputAsyncOverflow { get; set; }
       long OutputAsyncOverrun { get; set; }
       long OutputAsyncParityError { get; set; }
       long OutputBytes { get; set; }
       long OutputCompressedBytes { get; set; }
       long OutputCompressFlushes { get; set; }
       long OutputCompressionRatio { get; set; }
       long OutputErrors { get; set; }
       long OutputFrames { get; set; }
       long OutputTimeouts { get; set; }
       long OutputTransportErrors { get; set; }
       long OutputWaitForOutBuf { get; set; }
       long OutputWdBytes { get; set; }
       long OutputWdFrames { get; set; }
       /// <summary>
       /// Rates and page file sizes are whole-number longs like every other counter.
       /// </summary>
       long PageFaultsPerSec { get; set; }
       long PageFileBytes { get; set; }
       long PageFileBytesPeak { get; set; }
       /// <summary>
       /// Percentages are long too, so a value such as 37.8 percent can only be stored rounded or
       /// truncated.
       /// </summary>
       long PercentPrivilegedTime { get; set; }
       long PercentProcessorTime { get; set; }
       long PercentUserTime { get; set; }
       long PoolNonpagedBytes { get; set; }
       long PoolPagedBytes { get; set; }
       long PrivateBytes { get; set; }
       /// <summary>
       /// Each cache kind has its own hit count and hit ratio. Every kind except the bitmap cache
       /// also has its own reads count.
       /// </summary>
       long ProtocolBitmapCacheHitRatio { get; set; }
       long ProtocolBitmapCacheHits { get; set; }
       long ProtocolBrushCacheHitRatio { get; set; }
       long ProtocolBrushCacheHits { get; set; }
       long ProtocolBrushCacheReads { get; set; }
       long ProtocolGlyphCacheHitRatio { get; set; }
       long ProtocolGlyphCacheHits { get; set; }
       long ProtocolGlyphCacheReads { get; set; }
       long ProtocolSaveScreenBitmapCacheHitRatio { get; set; }
       long ProtocolSaveScreenBitmapCacheHits { get; set; }
       long ProtocolSaveScreenBitmapCacheReads { get; set; }
       long ThreadCount { get; set; }
       long TotalAsyncFrameError { get; set; }
       long TotalAsyncOverflow { get; set; }
       long TotalAsyncOverrun { get; set; }
       long TotalAsyncParityError { get; set; }
       long TotalBytes { get; set; }
       long TotalCompressedBytes { get; set; }
       long TotalCompressFlushes { get; set; }
       long TotalCompressionRatio { get; set; }
       long TotalErrors { get; set; }
       long TotalFrames { get; set; }
       /// <summary>
       /// The Total family mirrors the Input and Output members and adds combined protocol cache
       /// hits, reads and ratio.
       /// </summary>
       long TotalProtocolCacheHitRatio { get; set; }
       long TotalProtocolCacheHits { get; set; }
       long TotalProtocolCacheReads { get; set; }
       long TotalTimeouts { get; set; }
       long TotalTransportErrors { get; set; }
       long TotalWaitForOutBuf { get; set; }
       long TotalWdBytes { get; set; }
       long TotalWdFrames { get; set; }
       long VirtualBytes { get; set; }
       long VirtualBytesPeak { get; set; }
       long WorkingSet { get; set; }
       long WorkingSetPeak { get; set; }
       /// <summary>
       /// ulong rather than long, so it cannot be negative and reaches twice the largest long
       /// value.
       /// </summary>
       ulong TimestampSys100Ns { get; set; }
    }
}
