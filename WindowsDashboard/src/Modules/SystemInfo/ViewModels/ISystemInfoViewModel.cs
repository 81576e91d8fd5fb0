using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.SystemInfo.Models;

namespace WindowsDashboard.Modules.SystemInfo.ViewModels
{
    /// <summary>
    /// The machine's hardware and operating system, in one CurrentViewItem.
    /// </summary>
    public interface ISystemInfoViewModel : IModuleViewModelBase<ISystemInfoModel>, IContentViewModelBase
    {
    }
}
