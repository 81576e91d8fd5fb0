namespace Prisarex.Models
{
    /// <summary>
    /// Data contract namespaces of the model groups; a contract uses one as its Namespace or as
    /// the prefix of its Name.
    /// </summary>
    public static class ContractNamespaces
    {
        private const string Root = "http://schemas.prisarex.com/models/";

        public const string ProcessModel = Root + "processes/";
        public const string OperatingSystemModel = Root + "operatingsystem/";
        public const string InstalledAppsModel = Root + "installedapps/";
        public const string ProcessorModel = Root + "hardware/processor/";
        public const string NetworkModel = Root + "hardware/network/";
        public const string MemoryModel = Root + "hardware/memory/";
        public const string VideoModel = Root + "hardware/video/";
    }
}
