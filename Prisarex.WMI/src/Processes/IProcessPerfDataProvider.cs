using Prisarex.Models.Processes;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Processes
{
    public interface IProcessPerfDataProvider : IWmiPullModelBase<IProcessPerfDataInfo>
    {
    }
}
