/*
 * Returns an instance for type T, typed as object, so callers cast.
 */
namespace WindowsDashboard.Shell.Models
{
    public interface IContainerNavigation
    {
        object GetInstance<T>();
    }
}
