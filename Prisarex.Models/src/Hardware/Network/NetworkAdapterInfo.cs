/*
 * Describes one network adapter's identity and state as a data contract, the hardware half of the
 * network container's pair. The constructor presets three values, so an adapter built in code
 * reads as running, physical and of unset type until those properties are assigned. All members
 * are optional on input.
 */
using System;
using System.Runtime.Serialization;
using Prisarex.Models.Base;

namespace Prisarex.Models.Hardware.Network
{
    [DataContract(Name = ContractNamespaces.NetworkModel + nameof(NetworkAdapterInfo))]
    public class NetworkAdapterInfo : INetworkAdapterInfo
    {
        public NetworkAdapterInfo()
        {
            // Using -1 lets code tell an unset type id apart from one set to 0. A serializer that
            // skips constructors gives 0 instead when this element is missing.
            AdapterTypeId = -1;
            Availability = Enums.DeviceAvailability.Running;
            // Availability and PhysicalAdapter fall back to the enum's zero value and false on
            // deserialized objects that lack these elements.
            PhysicalAdapter = true;
        }

        [DataMember(IsRequired = false)]
        public string AdapterType { get; set; }

        [DataMember(IsRequired = false)]
        public int AdapterTypeId { get; set; }

        [DataMember(IsRequired = false)]
        public Enums.DeviceAvailability Availability { get; set; }

        [DataMember(IsRequired = false)]
        public int Index { get; set; }

        [DataMember(IsRequired = false)]
        public int InterfaceIndex { get; set; }

        [DataMember(IsRequired = false)]
        public string MacAddress { get; set; }

        [DataMember(IsRequired = false)]
        public string Manufacturer { get; set; }

        [DataMember(IsRequired = false)]
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        public string NetConnectionId { get; set; }

        [DataMember(IsRequired = false)]
        public int NetConnectionStatus { get; set; }

        [DataMember(IsRequired = false)]
        public bool NetEnabled { get; set; }

        [DataMember(IsRequired = false)]
        public string PnpDeviceId { get; set; }

        [DataMember(IsRequired = false)]
        public bool PhysicalAdapter { get; set; }

        [DataMember(IsRequired = false)]
        public long Speed { get; set; }

        [DataMember(IsRequired = false)]
        public string Status { get; set; }

        /// <summary>
        /// Value type: when no reset is recorded, it holds DateTime.MinValue.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime TimeOfLastReset { get; set; }
    }
}
