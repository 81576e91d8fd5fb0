/*
 * Describes one user session as a bindable model: who is connected and from where, the connection
 * state and timing, input, output and total transfer counters, and resource figures such as
 * handles, threads, memory and processor time. Most numeric values come as a long paired with a
 * string of the same name ending in Formatted. Views can bind to the ready text while the raw
 * number stays available. INotifyPropertyChanged lets bound views refresh when an implementation
 * reports that a property changed.
 */
#region Using Directives

using System.ComponentModel;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.Sessions.Models
{
    public interface ISessionModel : IModelBase, INotify, INotifyPropertyChanged, ISubscribe
    {
        bool IsLocal { get; set; }
        string ClientName { get; set; }
        string ClientIP { get; set; }
        /// <summary>
        /// Both the state and its tooltip are plain text, and the interface fixes no set of allowed
        /// state values.
        /// </summary>
        string ConnectionState { get; set; }
        string ConnectionStateTooltip { get; set; }
        /// <summary>
        /// ConnectTime, TimeAlive, IdleTime and LastInputTime are strings, not DateTime or
        /// TimeSpan, so they arrive already formatted and cannot be compared or subtracted without
        /// parsing.
        /// </summary>
        string ConnectTime { get; set; }
        string TimeAlive { get; set; }
        string DomainName { get; set; }
        string IdleTime { get; set; }
        string LastInputTime { get; set; }
        int SessionId { get; set; }
        string UserAccount { get; set; }
        string UserName { get; set; }
        string WindowStationName { get; set; }

        long HandleCount { get; set; }
        /// <summary>
        /// Unlike the byte counters below, this formatted string has a setter, so the code that
        /// fills the model can write it directly.
        /// </summary>
        string HandleCountFormatted { get; set; }

        long InputAsyncFrameError { get; set; }
        long InputAsyncOverflow { get; set; }
        long InputAsyncOverrun { get; set; }
        long InputAsyncParityError { get; set; }
        long InputBytes { get; set; }
        /// <summary>
        /// Get-only: callers set InputBytes and read this text. The same holds for every byte
        /// Formatted member in the Input, Output and Total groups.
        /// </summary>
        string InputBytesFormatted { get; }
        long InputCompressedBytes { get; set; }
        string InputCompressedBytesFormatted { get; }
        long InputCompressFlushes { get; set; }
        /// <summary>
        /// Held as a long, so the ratio carries only whole values and a fractional ratio cannot be
        /// represented here.
        /// </summary>
        long InputCompressionRatio { get; set; }
        long InputErrors { get; set; }
        long InputFrames { get; set; }
        long InputTimeouts { get; set; }
        long InputTransportErrors { get; set; }
        long InputWaitForOutBuf { get; set; }
        string Name { get; set; }
        long OutputAsyncFrameError { get; set; }
        long OutputAsyncOverflow { get; set; }
        long OutputAsyncOverrun { get; set; }
        long OutputAsyncParityError { get; set; }
        long OutputBytes { get; set; }
        string OutputBytesFormatted { get; }
        long OutputCompressedBytes { get; set; }
        string OutputCompressedBytesFormatted { get; }
        long OutputCompressFlushes { get; set; }
        long OutputCompressionRatio { get; set; }
        long OutputErrors { get; set; }
        long OutputFrames { get; set; }
        long OutputTimeouts { get; set; }
        long OutputTransportErrors { get; set; }
        long OutputWaitForOutBuf { get; set; }
        long PageFaultsPerSec { get; set; }
        string PageFaultsPerSecFormatted { get; set; }
        long PageFileBytes { get; set; }
        string PageFileBytesFormatted { get; set; }
        /// <summary>
        /// Peak values have no raw long counterpart, only text.
        /// </summary>
        string PageFileBytesPeak { get; set; }
        /// <summary>
        /// Each processor-time figure comes as three members: the Raw long, a double percentage and
        /// its Formatted text. This pattern covers privileged, user and overall processor time.
        /// </summary>
        long PercentPrivilegedTimeRaw { get; set; }
        double PercentPrivilegedTime { get; set; }
        string PercentPrivilegedTimeFormatted { get; set; }
        long PercentUserTimeRaw { get; set; }
        double PercentUserTime { get; set; }
        string PercentUserTimeFormatted { get; set; }
        long PercentProcessorTimeRaw { get; set; }
        double PercentProcessorTime { get; set; }
        string PercentProcessorTimeFormatted { get; set; }
        long PoolNonpagedBytes { get; set; }
        string PoolNonpagedBytesFormatted { get; set; }
        long PoolPagedBytes { get; set; }
        string PoolPagedBytesFormatted { get; set; }
        long PrivateBytes { get; set; }
        string PrivateBytesFormatted { get; set; }
        long ThreadCount { get; set; }
        string ThreadCountFormatted { get; set; }
        long TotalAsyncFrameError { get; set; }
        long TotalAsyncOverflow { get; set; }
        long TotalAsyncOverrun { get; set; }
        long TotalAsyncParityError { get; set; }
        long TotalBytes { get; set; }
        string TotalBytesFormatted { get; }
        long TotalCompressedBytes { get; set; }
        string TotalCompressedBytesFormatted { get; }
        long TotalCompressFlushes { get; set; }
        long TotalCompressionRatio { get; set; }
        long TotalErrors { get; set; }
        long TotalFrames { get; set; }
        long TotalTimeouts { get; set; }
        long TotalTransportErrors { get; set; }
        long TotalWaitForOutBuf { get; set; }
        long VirtualBytes { get; set; }
        string VirtualBytesFormatted { get; set; }
        string VirtualBytesPeak { get; set; }
        long WorkingSet { get; set; }
        string WorkingSetFormatted { get; set; }
        string WorkingSetPeak { get; set; }
        /// <summary>
        /// Unsigned 64-bit timestamp stored beside the Raw counters. Being ulong, it cannot be
        /// negative, and C# will not combine it with the signed long fields in arithmetic without a
        /// cast.
        /// </summary>
        ulong TimestampSys100Ns { get; set; }
    }
}
