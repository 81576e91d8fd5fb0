/*
 * Pairs a model property name with a WMI property name and an on/off flag.
 */
namespace Prisarex.WMI.Framework
{
    public interface IWmiQueryItem
    {
        string PropertyName { get; set; }

        string WmiPropertyName { get; set; }

        bool IsActive { get; set; }
    }
}
