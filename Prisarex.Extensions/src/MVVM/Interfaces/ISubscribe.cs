namespace Prisarex.Extensions.MVVM.Interfaces
{
    /// <summary>
    /// Marks a model that others subscribe to; it is only ever used as a base interface.
    /// </summary>
    public interface ISubscribe
    {
    }
}
