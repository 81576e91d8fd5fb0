using System.Collections.Generic;

using static Prisarex.Models.Enums;

namespace Prisarex.Models.Hardware.Memory
{
    /// <summary>
    /// Contract for installed memory.
    /// </summary>
    public interface IMemoryInfo
    {
        long MaximumMemory { get; set; }
        long TotalMemory { get; set; }
        int TotalSlots { get; set; }
        /// <summary>
        /// One entry per collected slot.
        /// </summary>
        IList<IMemorySlotInfo> Slots { get; set; }
    }
}
