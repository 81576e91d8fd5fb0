namespace Prisarex.Extensions.MVVM.Interfaces
{
    /// <summary>
    /// Marks a model that raises change notifications; it is only ever used as a base interface.
    /// </summary>
    public interface INotify
    {
    }
}
