using Prisarex.Models.Updates;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Updates
{
    public interface IUpdateInfoProvider : IWmiPullModelBase<IUpdateInfo>
    {
    }
}
