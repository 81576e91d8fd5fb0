namespace Prisarex.Models.Processes
{
    /// <summary>
    /// Read-only access to both the process data and performance settings.
    /// </summary>
    public interface IProcessConfig
    {
        ProcessDataConfig ProcessDataConfig { get; }
        ProcessPerfDataConfig ProcessPerfDataConfig { get; }
    }
}
