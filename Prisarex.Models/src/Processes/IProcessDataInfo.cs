namespace Prisarex.Models.Processes
{
    /// <summary>
    /// Contract for descriptive process data.
    /// </summary>
    public interface IProcessDataInfo
    {
        string CommandLine { get; set; }
        string Description { get; set; }
        string ExecutablePath { get; set; }
        /// <summary>
        /// Handle is a string here, unlike the int Handle on modules.
        /// </summary>
        string Handle { get; set; }
        bool IsImmersiveProcess { get; set; }
        long KernelModeTime { get; set; }
        int MaximumWorkingSetSize { get; set; }
        int MinimumWorkingSetSize { get; set; }
        string Name { get; set; }
        long OtherOperationCount { get; set; }
        long OtherTransferCount { get; set; }
        string Owner { get; set; }
        int PageFaults { get; set; }
        int ParentProcessId { get; set; }
        /// <summary>
        /// ParentProcessId refers to another record's ProcessId.
        /// </summary>
        int ProcessId { get; set; }
        int ProcessorAffinity { get; set; }
        int QuotaNonPagedPoolUsage { get; set; }
        int QuotaPagedPoolUsage { get; set; }
        int QuotaPeakNonPagedPoolUsage { get; set; }
        int QuotaPeakPagedPoolUsage { get; set; }
        long ReadOperationCount { get; set; }
        long ReadTransferCount { get; set; }
        int SessionId { get; set; }
        /// <summary>
        /// Only Running or Suspended.
        /// </summary>
        ThreadStatus Status { get; set; }
        long UserModeTime { get; set; }
        long WriteOperationCount { get; set; }
        long WriteTransferCount { get; set; }
    }
}
