using Prisarex.Models.Services;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Services
{
    public interface IServiceInfoProvider : IWmiPullModelBase<IServiceInfo>
    {
    }
}
