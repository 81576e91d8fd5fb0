namespace Prisarex.Models.Hardware.Network
{
    /// <summary>
    /// Joins an adapter with its configuration under one identifier.
    /// </summary>
    public interface INetworkInfo
    {
        INetworkAdapterInfo NetworkAdapterInfo { get; set; }
        INetworkAdapterConfigurationInfo NetworkAdapterConfigurationInfo { get; set; }
        string AdapterId { get; set; }
    }
}
