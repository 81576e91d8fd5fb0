namespace Prisarex.Models.Hardware.Memory
{
    /// <summary>
    /// Contract for one memory module slot.
    /// </summary>
    public interface IMemorySlotInfo
    {
        string BankLabel { get; set; }
        /// <summary>
        /// Capacity is long so large modules fit.
        /// </summary>
        long Capacity { get; set; }
        long ConfiguredClockSpeed { get; set; }
        long ConfiguredVoltage { get; set; }
        string DeviceLocator { get; set; }
        string Manufacturer { get; set; }
        string PartNumber { get; set; }
        long Speed { get; set; }
        string Tag { get; set; }
    }
}
