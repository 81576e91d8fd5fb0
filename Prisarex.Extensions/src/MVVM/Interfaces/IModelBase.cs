namespace Prisarex.Extensions.MVVM.Interfaces
{
    /// <summary>
    /// A bindable model. IsActive is the per-refresh "seen" marker: cleared before a pass, set on
    /// each row the pass finds, so rows left unset can be dropped.
    /// </summary>
    public interface IModelBase
    {
        bool IsActive { get; set; }
    }
}
