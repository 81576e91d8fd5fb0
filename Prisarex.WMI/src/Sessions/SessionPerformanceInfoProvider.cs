/*
 * Queries the raw terminal-services session performance counters over WMI and maps each WMI
 * property onto an ISessionPerformanceInfo model. The constructor sets the WMI class and records
 * the optional session name as Id. It then builds the property list, adds a Name filter when a
 * name is given, and finally calls the base class's Update. Because this is the raw-data class,
 * counters such as PageFaultsPerSec and PercentProcessorTime arrive as recorded values, and the
 * sample time Timestamp_Sys100NS is fetched together with them.
 */
using System;
using System.Management;
using Prisarex.Extensions;
using Prisarex.Models.Sessions;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Sessions
{
    /// <summary>
    /// Provides a WMI query provider for terminal services session performance counters.
    /// </summary>
    public sealed class SessionPerformanceInfoProvider : WmiPullModelBase<ISessionPerformanceInfo, SessionPerformanceInfo>, ISessionPerformanceInfoProvider
    {
        /// <summary>
        /// Creates a provider for querying session performance information.
        /// </summary>
        /// <param name="ms">Management scope to query.</param>
        /// <param name="name">Session name, if required.</param>
        public SessionPerformanceInfoProvider(ManagementScope ms, string name = "")
            : base(ms, true)
        {
            // Win32_PerfRawData classes return counter values as recorded, without the per-second
            // or percentage calculation that the formatted classes apply. Callers that need rates
            // or percentages must work them out from successive readings.
            WmiClass = "Win32_PerfRawData_TermService_TerminalServicesSession";
            // Id also serves as the filter value: an empty or null name adds no clause and every
            // session instance is returned, while any other name becomes Name='...' in the WHERE
            // clause. Escaping doubles backslashes before it escapes quotes; in the reverse order,
            // the backslash added before each quote would itself be doubled and the quote would
            // close the string. For example, a\b'c becomes Name='a\\b\'c'.
            Id = name;
            // Each AddProperty pairs a model member with the WMI property name it is read from.
            // The names match except in the last entry, where TimestampSys100Ns reads
            // Timestamp_Sys100NS, so a new counter must be added with its exact WMI spelling. The
            // list covers input, output and total protocol counters, protocol cache counters, and
            // memory, handle, thread and CPU counters for the session.
            QueryBuilder = new WmiQueryBuilder<ISessionPerformanceInfo>(WmiClass, false, 0)
                    .AddProperty(x => x.HandleCount, "HandleCount")
                    .AddProperty(x => x.InputAsyncFrameError, "InputAsyncFrameError")
                    .AddProperty(x => x.InputAsyncOverflow, "InputAsyncOverflow")
                    .AddProperty(x => x.InputAsyncOverrun, "InputAsyncOverrun")
                    .AddProperty(x => x.InputAsyncParityError, "InputAsyncParityError")
                    .AddProperty(x => x.InputBytes, "InputBytes")
                    .AddProperty(x => x.InputCompressedBytes, "InputCompressedBytes")
                    .AddProperty(x => x.InputCompressFlushes, "InputCompressFlushes")
                    .AddProperty(x => x.InputCompressionRatio, "InputCompressionRatio")
                    .AddProperty(x => x.InputErrors, "InputErrors")
                    .AddProperty(x => x.InputTimeouts, "InputTimeouts")
                    .AddProperty(x => x.InputTransportErrors, "InputTransportErrors")
                    .AddProperty(x => x.InputWaitForOutBuf, "InputWaitForOutBuf")
                    .AddProperty(x => x.InputWdBytes, "InputWdBytes")
                    .AddProperty(x => x.InputWdFrames, "InputWdFrames")
                    .AddProperty(x => x.Name, "Name")
                    .AddProperty(x => x.OutputAsyncFrameError, "OutputAsyncFrameError")
                    .AddProperty(x => x.OutputAsyncOverflow, "OutputAsyncOverflow")
                    .AddProperty(x => x.OutputAsyncOverrun, "OutputAsyncOverrun")
                    .AddProperty(x => x.OutputAsyncParityError, "OutputAsyncParityError")
                    .AddProperty(x => x.OutputBytes, "OutputBytes")
                    .AddProperty(x => x.OutputCompressedBytes, "OutputCompressedBytes")
                    .AddProperty(x => x.OutputCompressFlushes, "OutputCompressFlushes")
                    .AddProperty(x => x.OutputCompressionRatio, "OutputCompressionRatio")
                    .AddProperty(x => x.OutputErrors, "OutputErrors")
                    .AddProperty(x => x.OutputFrames, "OutputFrames")
                    .AddProperty(x => x.OutputTimeouts, "OutputTimeouts")
                    .AddProperty(x => x.OutputTransportErrors, "OutputTransportErrors")
                    .AddProperty(x => x.OutputWaitForOutBuf, "OutputWaitForOutBuf")
                    .AddProperty(x => x.OutputWdBytes, "OutputWdBytes")
                    .AddProperty(x => x.OutputWdFrames, "OutputWdFrames")
                    .AddProperty(x => x.PageFaultsPerSec, "PageFaultsPerSec")
                    .AddProperty(x => x.PageFileBytes, "PageFileBytes")
                    .AddProperty(x => x.PageFileBytesPeak, "PageFileBytesPeak")
                    .AddProperty(x => x.PercentPrivilegedTime, "PercentPrivilegedTime")
                    .AddProperty(x => x.PercentProcessorTime, "PercentProcessorTime")
                    .AddProperty(x => x.PercentUserTime, "PercentUserTime")
                    .AddProperty(x => x.PoolNonpagedBytes, "PoolNonpagedBytes")
                    .AddProperty(x => x.PoolPagedBytes, "PoolPagedBytes")
                    .AddProperty(x => x.PrivateBytes, "PrivateBytes")
                    .AddProperty(x => x.ProtocolBitmapCacheHitRatio, "ProtocolBitmapCacheHitRatio")
                    .AddProperty(x => x.ProtocolBitmapCacheHits, "ProtocolBitmapCacheHits")
                    .AddProperty(x => x.ProtocolBrushCacheHitRatio, "ProtocolBrushCacheHitRatio")
                    .AddProperty(x => x.ProtocolBrushCacheHits, "ProtocolBrushCacheHits")
                    .AddProperty(x => x.ProtocolBrushCacheReads, "ProtocolBrushCacheReads")
                    .AddProperty(x => x.ProtocolGlyphCacheHitRatio, "ProtocolGlyphCacheHitRatio")
                    .AddProperty(x => x.ProtocolGlyphCacheHits, "ProtocolGlyphCacheHits")
                    .AddProperty(x => x.ProtocolGlyphCacheReads, "ProtocolGlyphCacheReads")
                    .AddProperty(x => x.ProtocolSaveScreenBitmapCacheHitRatio, "ProtocolSaveScreenBitmapCacheHitRatio")
                    .AddProperty(x => x.ProtocolSaveScreenBitmapCacheHits, "ProtocolSaveScreenBitmapCacheHits")
                    .AddProperty(x => x.ProtocolSaveScreenBitmapCacheReads, "ProtocolSaveScreenBitmapCacheReads")
                    .AddProperty(x => x.ThreadCount, "ThreadCount")
                    .AddProperty(x => x.TotalAsyncFrameError, "TotalAsyncFrameError")
                    .AddProperty(x => x.TotalAsyncOverflow, "TotalAsyncOverflow")
                    .AddProperty(x => x.TotalAsyncOverrun, "TotalAsyncOverrun")
                    .AddProperty(x => x.TotalAsyncParityError, "TotalAsyncParityError")
                    .AddProperty(x => x.TotalBytes, "TotalBytes")
                    .AddProperty(x => x.TotalCompressedBytes, "TotalCompressedBytes")
                    .AddProperty(x => x.TotalCompressFlushes, "TotalCompressFlushes")
                    .AddProperty(x => x.TotalCompressionRatio, "TotalCompressionRatio")
                    .AddProperty(x => x.TotalErrors, "TotalErrors")
                    .AddProperty(x => x.TotalFrames, "TotalFrames")
                    .AddProperty(x => x.TotalProtocolCacheHitRatio, "TotalProtocolCacheHitRatio")
                    .AddProperty(x => x.TotalProtocolCacheHits, "TotalProtocolCacheHits")
                    .AddProperty(x => x.TotalProtocolCacheReads, "TotalProtocolCacheReads")
                    .AddProperty(x => x.TotalTimeouts, "TotalTimeouts")
                    .AddProperty(x => x.TotalTransportErrors, "TotalTransportErrors")
                    .AddProperty(x => x.TotalWaitForOutBuf, "TotalWaitForOutBuf")
                    .AddProperty(x => x.TotalWdBytes, "TotalWdBytes")
                    .AddProperty(x => x.TotalWdFrames, "TotalWdFrames")
                    .AddProperty(x => x.VirtualBytes, "VirtualBytes")
                    .AddProperty(x => x.VirtualBytesPeak, "VirtualBytesPeak")
                    .AddProperty(x => x.WorkingSet, "WorkingSet")
                    .AddProperty(x => x.WorkingSetPeak, "WorkingSetPeak")
                    .AddProperty(x => x.TimestampSys100Ns, "Timestamp_Sys100NS");

            //if specified
            if (!string.IsNullOrEmpty(Id)) QueryBuilder.AddClause($"Name='{Id.Replace("\\", "\\\\").Replace("'", "\\'")}'");

            // Update is called last, after the class name, Id, property list and optional Name
            // clause are all in place, so nothing it reads from this instance is still unset.
            Update();
        }
    }
}
