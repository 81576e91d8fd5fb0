using static Prisarex.Models.Enums;

namespace Prisarex.Models.Base
{
    /// <summary>
    /// Plain registry entry without DataContract, so it relies on default serialization rules.
    /// </summary>
    public class RegistryItem : IRegistryItem
    {
        public string Path { get; set; }
        public string RegistryHive { get; set; }
        public string DisplayIcon { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Tells which registry location the entry was read from.
        /// </summary>
        public ApplicationRegLocation AppType { get; set; }
    }
}
