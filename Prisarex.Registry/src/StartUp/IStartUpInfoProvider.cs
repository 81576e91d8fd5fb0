using Prisarex.Models.StartUp;

namespace Prisarex.Registry.StartUp
{
    public interface IStartUpInfoProvider
    {
        void Refresh();
        IStartUpInfo[] Results { get; }
    }
}
