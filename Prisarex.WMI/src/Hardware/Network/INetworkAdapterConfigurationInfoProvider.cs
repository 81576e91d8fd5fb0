using Prisarex.Models.Hardware.Network;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Network
{
    public interface INetworkAdapterConfigurationInfoProvider : IWmiPullModelBase<INetworkAdapterConfigurationInfo>
    {
    }
}
