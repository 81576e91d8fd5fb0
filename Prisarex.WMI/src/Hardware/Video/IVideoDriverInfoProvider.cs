using Prisarex.Models.Hardware.Video;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Video
{
    public interface IVideoDriverInfoProvider : IWmiPullModelBase<IVideoDriverInfo>
    {
    }
}
