namespace Prisarex.Models.Processes
{
    /// <summary>
    /// Groups a process's data and performance parts; both are read-only.
    /// </summary>
    public interface IProcessInfo
    {
        IProcessDataInfo ProcessDataInfo { get; }
        IProcessPerfDataInfo ProcessPerfDataInfo { get; }
    }
}
