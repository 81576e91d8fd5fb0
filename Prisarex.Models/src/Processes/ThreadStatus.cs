namespace Prisarex.Models.Processes
{
    /// <summary>
    /// Process status with two values; the order sets the underlying numbers, so new values go at
    /// the end.
    /// </summary>
    public enum ThreadStatus
    {
        Running,
        Suspended
    }
}
