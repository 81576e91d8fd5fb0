/*
 * Serializable set of performance counters for one session, identified by Name and stamped with
 * TimestampSys100Ns. Counters come in Input, Output and Total groups for bytes, frames, errors,
 * timeouts and compression. They are followed by protocol cache hits, reads and hit ratios, and
 * then by memory, handle, thread and processor-time figures. Every counter is a signed 64-bit
 * long, including the ratios and percentages, so any fractional part is lost when a value is
 * stored.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.Sessions
{
	[DataContract]
	public class SessionPerformanceInfo : ISessionPerformanceInfo
	{
		[DataMember]
		public long HandleCount { get; set; }

		[DataMember]
		public long InputAsyncFrameError { get; set; }

		[DataMember]
		public long InputAsyncOverflow { get; set; }

		[DataMember]
		public long InputAsyncOverrun { get; set; }

		[DataMember]
		public long InputAsyncParityError { get; set; }

		/// <summary>
		/// InputBytes, InputCompressedBytes and InputCompressionRatio are independent properties,
		/// and nothing here keeps the ratio consistent with the two byte counts, so whoever fills
		/// the object sets all three.
		/// </summary>
		[DataMember]
		public long InputBytes { get; set; }

		[DataMember]
		public long InputCompressedBytes { get; set; }

		[DataMember]
		public long InputCompressFlushes { get; set; }

		[DataMember]
		public long InputCompressionRatio { get; set; }

		[DataMember]
		public long InputErrors { get; set; }

		[DataMember]
		public long InputTimeouts { get; set; }

		[DataMember]
		public long InputTransportErrors { get; set; }

		[DataMember]
		public long InputWaitForOutBuf { get; set; }

		[DataMember]
		public long InputWdBytes { get; set; }

		[DataMember]
		public long InputWdFrames { get; set; }

		/// <summary>
		/// Name is the only string member, and this class has no SessionId member, unlike
		/// SessionInfo.
		/// </summary>
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public long OutputAsyncFrameError { get; set; }

		[DataMember]
		public long OutputAsyncOverflow { get; set; }

		[DataMember]
		public long OutputAsyncOverrun { get; set; }

		[DataMember]
		public long OutputAsyncParityError { get; set; }

		[DataMember]
		public long OutputBytes { get; set; }

		[DataMember]
		public long OutputCompressedBytes { get; set; }

		[DataMember]
		public long OutputCompressFlushes { get; set; }

		[DataMember]
		public long OutputCompressionRatio { get; set; }

		[DataMember]
		public long OutputErrors { get; set; }

		[DataMember]
		public long OutputFrames { get; set; }

		[DataMember]
		public long OutputTimeouts { get; set; }

		[DataMember]
		public long OutputTransportErrors { get; set; }

		[DataMember]
		public long OutputWaitForOutBuf { get; set; }

		[DataMember]
		public long OutputWdBytes { get; set; }

		[DataMember]
		public long OutputWdFrames { get; set; }

		[DataMember]
		public long PageFaultsPerSec { get; set; }

		[DataMember]
		public long PageFileBytes { get; set; }

		[DataMember]
		public long PageFileBytesPeak { get; set; }

		/// <summary>
		/// The three percentage counters hold whole numbers, so a value such as 12.5 percent cannot
		/// be stored exactly.
		/// </summary>
		[DataMember]
		public long PercentPrivilegedTime { get; set; }

		[DataMember]
		public long PercentProcessorTime { get; set; }

		[DataMember]
		public long PercentUserTime { get; set; }

		[DataMember]
		public long PoolNonpagedBytes { get; set; }

		[DataMember]
		public long PoolPagedBytes { get; set; }

		[DataMember]
		public long PrivateBytes { get; set; }

		/// <summary>
		/// Each protocol cache has hits, reads and hit-ratio counters, except the bitmap cache,
		/// which has only hits and hit ratio.
		/// </summary>
		[DataMember]
		public long ProtocolBitmapCacheHitRatio { get; set; }

		[DataMember]
		public long ProtocolBitmapCacheHits { get; set; }

		[DataMember]
		public long ProtocolBrushCacheHitRatio { get; set; }

		[DataMember]
		public long ProtocolBrushCacheHits { get; set; }

		[DataMember]
		public long ProtocolBrushCacheReads { get; set; }

		[DataMember]
		public long ProtocolGlyphCacheHitRatio { get; set; }

		[DataMember]
		public long ProtocolGlyphCacheHits { get; set; }

		[DataMember]
		public long ProtocolGlyphCacheReads { get; set; }

		[DataMember]
		public long ProtocolSaveScreenBitmapCacheHitRatio { get; set; }

		[DataMember]
		public long ProtocolSaveScreenBitmapCacheHits { get; set; }

		[DataMember]
		public long ProtocolSaveScreenBitmapCacheReads { get; set; }

		[DataMember]
		public long ThreadCount { get; set; }

		/// <summary>
		/// The Total group is stored as separate values, not computed from Input and Output. For
		/// example, TotalBytes stays 0 unless it is set, even when InputBytes is 100 and
		/// OutputBytes is 50.
		/// </summary>
		[DataMember]
		public long TotalAsyncFrameError { get; set; }

		[DataMember]
		public long TotalAsyncOverflow { get; set; }

		[DataMember]
		public long TotalAsyncOverrun { get; set; }

		[DataMember]
		public long TotalAsyncParityError { get; set; }

		[DataMember]
		public long TotalBytes { get; set; }

		[DataMember]
		public long TotalCompressedBytes { get; set; }

		[DataMember]
		public long TotalCompressFlushes { get; set; }

		[DataMember]
		public long TotalCompressionRatio { get; set; }

		[DataMember]
		public long TotalErrors { get; set; }

		[DataMember]
		public long TotalFrames { get; set; }

		[DataMember]
		public long TotalProtocolCacheHitRatio { get; set; }

		[DataMember]
		public long TotalProtocolCacheHits { get; set; }

		[DataMember]
		public long TotalProtocolCacheReads { get; set; }

		[DataMember]
		public long TotalTimeouts { get; set; }

		[DataMember]
		public long TotalTransportErrors { get; set; }

		[DataMember]
		public long TotalWaitForOutBuf { get; set; }

		[DataMember]
		public long TotalWdBytes { get; set; }

		[DataMember]
		public long TotalWdFrames { get; set; }

		[DataMember]
		public long VirtualBytes { get; set; }

		[DataMember]
		public long VirtualBytesPeak { get; set; }

		[DataMember]
		public long WorkingSet { get; set; }

		[DataMember]
		public long WorkingSetPeak { get; set; }

		/// <summary>
		/// TimestampSys100Ns is the only unsigned member here, and its type matches the timestamp
		/// of the same name on ProcessInfoBase.
		/// </summary>
		[DataMember]
		public ulong TimestampSys100Ns { get; set; }
	}
}
