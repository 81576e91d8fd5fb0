/*
 * Non-generic base that fixes ScreenBase's type argument to INetworkingModel.
 */
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Networking.Models;

namespace WindowsDashboard.Modules.Networking.Views
{
    public class NetworkingViewBase : ScreenBase<INetworkingModel>
    {
    }

}
