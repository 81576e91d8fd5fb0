namespace Prisarex.Models.Hardware.Processor
{
    /// <summary>
    /// Contract for processor hardware.
    /// </summary>
    public interface IProcessorInfo
    {
        string Architecture { get; set; }
        int Cores { get; set; }
        /// <summary>
        /// Count is the number of physical processors; Cores and LogicalProcessors are separate
        /// totals.
        /// </summary>
        int Count { get; set; }
        bool IsHyperThreaded { get; set; }
        long L2CacheSize { get; set; }
        long L3CacheSize { get; set; }
        int LogicalProcessors { get; set; }
        string Manufacturer { get; set; }
        string Name { get; set; }
        string ProcessorId { get; set; }
        int Revision { get; set; }
        string SocketDesignation { get; set; }
        /// <summary>
        /// Clock speed held as an int.
        /// </summary>
        int Speed { get; set; }
        string UniqueId { get; set; }
    }
}
