using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Prisarex.Models.Hardware.Memory;

namespace Prisarex.NativeMethods.Extensions.SystemInfo
{
    /// <summary>
    /// System-wide figures of this machine from kernel32 (psapi) GetPerformanceInfo.
    /// </summary>
    public static class SystemInfoHelper
    {
        /// <summary>
        /// One memory sample in bytes; throws a Win32Exception when the call fails.
        /// </summary>
        public static IMemoryUsageInfo GetMemoryPerformanceInfo()
        {
            if (!GetPerformanceInfo(out var info, Marshal.SizeOf(typeof(PerformanceInformation))))
                throw new Win32Exception();
            return ToMemoryUsageInfo(info, (ulong)DateTime.UtcNow.ToFileTimeUtc());
        }

        /// <summary>
        /// The counts are in pages: each is multiplied by the page size.
        /// </summary>
        internal static MemoryUsageInfo ToMemoryUsageInfo(PerformanceInformation info, ulong timestamp)
        {
            var page = (long)info.PageSize;
            return new MemoryUsageInfo
            {
                CommittedBytes = (long)info.CommitTotal * page,
                CommitLimit = (long)info.CommitLimit * page,
                AvailableBytes = (long)info.PhysicalAvailable * page,
                CacheBytes = (long)info.SystemCache * page,
                PoolPagedBytes = (long)info.KernelPaged * page,
                PoolNonpagedBytes = (long)info.KernelNonpaged * page,
                TimestampSys100Ns = timestamp
            };
        }

        /// <summary>PERFORMANCE_INFORMATION.</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct PerformanceInformation
        {
            public int Size;
            public UIntPtr CommitTotal;
            public UIntPtr CommitLimit;
            public UIntPtr CommitPeak;
            public UIntPtr PhysicalTotal;
            public UIntPtr PhysicalAvailable;
            public UIntPtr SystemCache;
            public UIntPtr KernelTotal;
            public UIntPtr KernelPaged;
            public UIntPtr KernelNonpaged;
            public UIntPtr PageSize;
            public int HandleCount;
            public int ProcessCount;
            public int ThreadCount;
        }

        [DllImport("psapi.dll", SetLastError = true)]
        private static extern bool GetPerformanceInfo(out PerformanceInformation info, int size);
    }
}
