using Prisarex.Models.Hardware.Processor;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Processor
{
    public interface IProcessorInfoProvider : IWmiPullModelBase<IProcessorInfo>
    {
    }
}
