/*
 * Groups one adapter's description and configuration under an id. It carries no data-contract
 * attributes, and the constructor fills both parts so that neither is null after construction.
 */
namespace Prisarex.Models.Hardware.Network
{
    public class NetworkInfo : INetworkInfo
    {
        public NetworkInfo()
        {
            NetworkAdapterInfo = new NetworkAdapterInfo();
            NetworkAdapterConfigurationInfo = new NetworkAdapterConfigurationInfo();
        }

        public INetworkAdapterInfo NetworkAdapterInfo { get; set; }

        public INetworkAdapterConfigurationInfo NetworkAdapterConfigurationInfo { get; set; }

        public string AdapterId { get; set; }
    }
}
