using Prisarex.Models.Sessions;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Sessions
{
    public interface ISessionPerformanceInfoProvider : IWmiPullModelBase<ISessionPerformanceInfo>
    {
    }
}
