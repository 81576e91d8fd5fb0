using System;

using static Prisarex.Models.Enums;

namespace Prisarex.Models.Hardware.Network
{
    /// <summary>
    /// Contract for one network adapter.
    /// </summary>
    public interface INetworkAdapterInfo
    {
        string AdapterType { get; set; }
        int AdapterTypeId { get; set; }
        DeviceAvailability Availability { get; set; }
        int Index { get; set; }
        /// <summary>
        /// Matches InterfaceIndex on the configuration record.
        /// </summary>
        int InterfaceIndex { get; set; }
        string MacAddress { get; set; }
        string Manufacturer { get; set; }
        string Name { get; set; }
        string NetConnectionId { get; set; }
        int NetConnectionStatus { get; set; }
        bool NetEnabled { get; set; }
        string PnpDeviceId { get; set; }
        bool PhysicalAdapter { get; set; }
        /// <summary>
        /// Speed is long because link speeds in bits per second exceed the int range.
        /// </summary>
        long Speed { get; set; }
        string Status { get; set; }
        DateTime TimeOfLastReset { get; set; }
    }
}
