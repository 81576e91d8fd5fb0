using static Prisarex.Models.Enums;

namespace Prisarex.Models.Base
{
    /// <summary>
    /// Common shape of a registry-sourced item, shared by installed applications and product
    /// updates.
    /// </summary>
    public interface IRegistryItem
    {
        string Path { get; set; }
        string RegistryHive { get; set; }
        string DisplayIcon { get; set; }
        string DisplayName { get; set; }
        ApplicationRegLocation AppType { get; set; }
    }
}
