using Prisarex.Models.SystemInformation;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.SystemInformation
{
    public interface IBaseBoardProvider : IWmiPullModelBase<IBaseBoardInfo>
    {
    }
}
