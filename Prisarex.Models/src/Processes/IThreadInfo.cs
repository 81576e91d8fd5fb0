namespace Prisarex.Models.Processes
{
    /// <summary>
    /// Contract for one thread sample.
    /// </summary>
    public interface IThreadInfo : IProcessInfoBase
    {
        string Caption { get; set; }
        long ContextSwitchesPerSec { get; set; }
        long IdThread { get; set; }
        int PriorityCurrent { get; set; }
        long StartAddress { get; set; }
        /// <summary>
        /// Raw state and wait reason numbers.
        /// </summary>
        int ThreadState { get; set; }
        int ThreadWaitReason { get; set; }
    }
}
