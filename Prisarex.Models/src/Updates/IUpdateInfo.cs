/*
 * A settable record for one installed update in which every field, including InstalledOn, is a
 * string.
 */
namespace Prisarex.Models.Updates
{
    public interface IUpdateInfo
    {
       string HotFixId { get; set; }
       string ServicePackInEffect { get; set; }
       string InstalledOn { get; set; }
       string Description { get; set; }
       string Caption { get; set; }
       string InstalledBy { get; set; }
    }
}
