namespace Prisarex.Models.Processes
{
    /// <summary>
    /// Flags that choose which process data fields to collect; true means collect.
    /// </summary>
    public interface IProcessDataConfig
    {
        /// <summary>
        /// Each flag matches the IProcessDataInfo property of the same name; keep the two in step
        /// when adding a field.
        /// </summary>
        bool Description { get; set; }
        bool CommandLine { get; set; }
        bool ExecutablePath { get; set; }
        bool Handle { get; set; }
        bool KernelModeTime { get; set; }
        bool MaximumWorkingSetSize { get; set; }
        bool MinimumWorkingSetSize { get; set; }
        bool Name { get; set; }
        bool OtherOperationCount { get; set; }
        bool OtherTransferCount { get; set; }
        bool PageFaults { get; set; }
        bool ParentProcessId { get; set; }
        bool ProcessId { get; set; }
        bool ProcessorAffinity { get; set; }
        bool QuotaNonPagedPoolUsage { get; set; }
        bool QuotaPagedPoolUsage { get; set; }
        bool QuotaPeakNonPagedPoolUsage { get; set; }
        bool QuotaPeakPagedPoolUsage { get; set; }
        bool ReadOperationCount { get; set; }
        bool ReadTransferCount { get; set; }
        bool WriteOperationCount { get; set; }
        bool WriteTransferCount { get; set; }
        bool UserModeTime { get; set; }
    }
}
