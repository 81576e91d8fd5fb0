namespace Prisarex.Models.Internal
{
    /// <summary>
    /// Kind of extension a WMI entity carries; None is passed as the interval of a pull query.
    /// </summary>
    public enum EntityExtensionKind
    {
        None = 0
    }
}
