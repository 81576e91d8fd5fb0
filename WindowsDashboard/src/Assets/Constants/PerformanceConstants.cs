/*
 * Supplies tooltip texts for system-wide performance figures: uptime, memory pools and caches, and
 * the process, handle and thread totals. They are plain strings with no placeholders, and embedded
 * quotes are escaped with backslashes so the literal does not end early.
 */
namespace WindowsDashboard.Assets.Constants
{
    public static class PerformanceConstants
    {
        /// <summary>
        /// The text speaks of elapsed time, so the figure it labels is a duration in days, hours,
        /// minutes and seconds, not a boot timestamp.
        /// </summary>
        public const string LastBootTimeTooltip = "Total amount of time the system has been up in days, hours, minutes and seconds.";

        public const string CommittedBytesTooltip = "Number of bytes of non-reserved virtual memory that has been committed to programs and the operating system. The \"charge\" represents the amount of this memory that must be backed by the page file and physical RAM.";

        public const string PhysicalMemoryTooltip = "Amount of physical memory in bytes available to processes running on the computer.";

        public const string PoolNonpagedBytesTooltip = "Number of bytes in the nonpaged pool, an area of system memory (physical memory used by the operating system) for objects that cannot be written to disk, but must remain in physical memory as long as they are allocated.";

        public const string PoolPagedBytesTooltip = "The current amount of virtual memory allocated within the system's pool of pageable virtual memory.";

        /// <summary>
        /// The escaped quotes make "Paged Pool" appear in quotes in the tooltip.
        /// </summary>
        public const string PoolPagedResidentBytesTooltip = "The current number of pages within the \"Paged Pool\" that are resident in physical memory.";

        public const string CacheBytesTooltip = "Number of bytes currently being used by the file system cache in relation to the maximum number of Cache Bytes used since the system was last restarted.";

        public const string SystemCacheResidentBytesTooltip = "Number of bytes of pageable operating system code in the file system cache.";

        public const string SystemCodeResidentBytesTooltip = "Number of bytes of operating system code currently in physical memory that can be written to disk when not in use.";

        public const string SystemDriverResidentBytesTooltip = "Number of bytes of pageable physical memory being used by device drivers. It is the working set and the physical memory area of the drivers.";

        public const string NumberOfProcessesTooltip = "Total number of currently running processes.";

        public const string TotalHandlesTooltip = "Total number of open handles associated with running processes.";

        public const string TotalThreadsTooltip = "Total number of open threads associated with running processes.";
    }
}
