/*
 * Collects texts for the process views: tooltips for module, process, thread, memory and I/O
 * columns, fixed display texts for the idle and kernel entries, and the two platform labels. All
 * are const strings without placeholders, shown as written. Several member names also exist in
 * PerformanceConstants with different text, so the class qualifier used decides which text
 * appears.
 */
namespace WindowsDashboard.Assets.Constants
{
    public static class ProcessConstants
    {
        /// <summary>
        /// The module tooltips cover name, size in bytes, base address within the owning process,
        /// and file path.
        /// </summary>
        public const string ModuleName = "The module name.";

        public const string ModuleSize = "The size of the module, in bytes.";

        public const string ModuleBaseAddress = "Base address of the module in the address space of the associated process.";

        public const string ModuleFilePath = "Inherited name that is the key of a logical file instance within a file system (provide full path names).";
        
        /// <summary>
        /// This is a fixed display name, paired with IdleTimeProcessDescription as its descriptive
        /// text.
        /// </summary>
        public const string IdleTimeProcess = "System Idle Process";

        public const string IdleTimeProcessDescription = "Percentage of idle time of all processors";

        public const string NtKernelProcessDescription = "NT Kernel and System"; 
        
        /// <summary>
        /// These labels match the ToString() output of Enums.ApplicationRegLocation.x86 and x64.
        /// </summary>
        public const string Platform32 = "x86";

        public const string Platform64 = "x64";

        public const string IdProcessTooltip = "Unique identifier of the process.";

        public const string NameTooltip = "Name of the process.";

        public const string DescriptionTooltip = "File description.";

        /// <summary>
        /// The figure this labels is in seconds, unlike CpuTime and the mode times further down,
        /// which use 100 ns units.
        /// </summary>
        public const string ElapsedTimeTooltip = "Total elapsed time, in seconds, this thread has been running.";

        public const string PriorityDescriptionTooltip = "Process priority";

        public const string PercentPrivilegedTimeTooltip = "Percentage of elapsed time that this thread has spent executing code in privileged mode. ";

        public const string PercentUserTimeTooltip = "Percentage of elapsed time that this process's threads have spent executing code in user mode.";

        public const string PercentProcessorTimeTooltip = "Percentage of elapsed time that all of the threads of this process used the processor to execute instructions.";

        public const string CommandLineTooltip = "Command line used to start a specific process, if applicable.";

        public const string ExecutablePathTooltip = "Path of executable related to process.";

        public const string FileTooltip = "Name of executable related to process."; 
        
        public const string IsImmersiveProcessTooltip = "Indicates whether this is a Windows Store App.";

        public const string ProcessorAffinityTooltip = "Processors this process is permitted to allocate for threads.";

        public const string PriorityTooltip = "The current process priority.";

        public const string OwnerTooltip = "User attached to process.";

        public const string ParentProcessIdTooltip = "Unique identifier of the process that creates a process.";

        public const string StatusTooltip = "The current status of the process.";

        public const string SessionIdTooltip = "The session Id associated with the process.";

        public const string PlatformTooltip = "The architecture of the process (x86 or x64).";

        public const string HandleCountTooltip = "Total number of handles the process has open.";

        /// <summary>
        /// The …PerSec texts describe rates, while the …Count texts below describe totals; only the
        /// member name links each text to its column.
        /// </summary>
        public const string IoDataBytesPerSecTooltip = "Rate at which the process is reading and writing bytes in I/O operations.";

        public const string IoDataOperationsPerSecTooltip = "Rate at which the process is issuing read and write I/O operations.";

        public const string IoReadBytesPerSecTooltip = "Rate at which the process is issuing bytes to I/O operations that do not involve data such as control operations.";

        public const string IoReadOperationsPerSecTooltip = "Rate at which the process is issuing I/O operations that are neither a read or a write request.";

        public const string ReadOperationCountTooltip = "Number of I/O operations performed that are not read or write operations.";

        public const string ReadTransferCountTooltip = "Amount of data transferred during operations that are not read or write operations."; 
        
        public const string OtherOperationCountTooltip = "Number of I/O operations performed that are not read or write operations.";

        public const string OtherTransferCountTooltip = "Amount of data transferred during operations that are not read or write operations.";

        public const string IoOtherBytesPerSecTooltip = "Rate at which the process is issuing bytes to I/O operations that do not involve data such as control operations.";

        public const string IoOtherOperationsPerSecTooltip = "Rate at which the process is issuing I/O operations that are neither a read or a write request.";
        
        public const string IoWriteBytesPerSecTooltip = "Rate at which the process is writing bytes to I/O operations.";

        public const string IoWriteOperationsPerSecTooltip = "Rate at which the process is writing bytes to I/O operations.";

        public const string PageFaultsPerSecTooltip = "Rate at which the process is writing bytes to I/O operations.";

        /// <summary>
        /// PageFaults labels a total count, while PageFaultsPerSec labels a rate.
        /// </summary>
        public const string PageFaultsTooltip = "Number of page faults that a process generates.";

        public const string PageFileBytesTooltip = "Current number of bytes this process has used in the paging file(s).";

        public const string PageFileBytesPeakTooltip = "Maximum number of bytes this process has used in the paging file(s).";

        /// <summary>
        /// PerformanceConstants has a member with this same name but a different text, so the class
        /// qualifier decides which one is shown.
        /// </summary>
        public const string PoolNonpagedBytesTooltip = "Pool Nonpaged Bytes is the number of bytes in the nonpaged pool, an area of system memory (physical memory used by the operating system) for objects that cannot be written to disk, but must remain in physical memory as long as they are allocated.";

        public const string PoolPagedBytesTooltip = "Number of bytes in the paged pool, an area of system memory (physical memory used by the operating system) for objects that can be written to disk when they are not being used.";

        public const string PrivateBytesTooltip = "Current number of bytes this process has allocated that cannot be shared with Read processes.";

        public const string QuotaNonPagedPoolUsageTooltip = "Quota amount of nonpaged pool usage for a process.";
        
        public const string QuotaPagedPoolUsageTooltip = "Quota amount of paged pool usage for a process.";

        public const string ThreadCountTooltip = "Number of threads currently active in this process. An instruction is the basic unit of execution in a processor, and a thread is the object that executes instructions. ";

        /// <summary>
        /// The …Peak texts describe the highest value reached so far, as opposed to the current
        /// value described by the member without Peak.
        /// </summary>
        public const string VirtualBytesTooltip = "Current size, in bytes, of the virtual address space that the process is using.";

        public const string VirtualBytesPeakTooltip = "Maximum number of bytes of virtual address space that the process has used at any one time.";

        public const string WorkingSetTooltip = "The Physical Memory allocation. The working set is the set of memory pages touched recently by the threads in the process. If free memory in the computer is above a threshold, pages are left in the working set of a process even if they are not in use. When free memory falls below a threshold, pages are trimmed from working sets. If they are required, they are then soft-faulted back into the working set before they leave main memory.";

        public const string WorkingSetPeakTooltip = "Maximum number of bytes in the working set of this process at any point in time.";

        /// <summary>
        /// The private and shared parts together make up the working set described by
        /// WorkingSetTooltip.
        /// </summary>
        public const string WorkingSetPrivateTooltip = "Working Set memory that cannot be shared.";

        public const string WorkingSetSharedTooltip = "Working Set memory that can be shared with other processes.";

        public const string WriteOperationCountTooltip = "Number of write operations performed.";

        public const string WriteTransferCountTooltip = "Amount of data written.";

        /// <summary>
        /// One second is GeneralConstants.TicksPerSecond, or 10,000,000, of these 100 ns units. A
        /// CpuTime of 25,000,000 is therefore 2.5 seconds, and the kernel and user mode times
        /// convert the same way.
        /// </summary>
        public const string CpuTimeTooltip = "CPU Time in 100 nanosecond units.";

        public const string KernelModeTimeTooltip = "Time in kernel mode, in 100 nanosecond units.";

        public const string UserModeTimeTooltip = "Time in user mode, in 100 nanosecond units.";

        public const string CaptionTooltip = "Short textual description for the statistic or metric.";

        /// <summary>
        /// The \n\n pairs split this long text into three paragraphs.
        /// </summary>
        public const string ContextSwitchesPerSecTooltip = "Rate of switches from one thread to another. Thread switches can occur either inside of a single process or across processes. A thread switch can be caused either by one thread requesting data from another thread or because a higher priority thread is ready to run.\n\nThe operating system uses process boundaries for subsystem protection in addition to the traditional protection of user and privileged modes. These subsystem processes provide additional protection.\n\nTherefore, some work done by the operating system on behalf of an application will appear in other subsystem processes in addition to the privileged time in the application. Switching to the subsystem process causes one Context Switch in the application thread. Switching back causes another Context Switch in the subsystem thread.";

        public const string PriorityCurrentDescriptionTooltip = "Process priority";

        public const string StartAddressTooltip = "Starting virtual address for this thread.";
    }
}
