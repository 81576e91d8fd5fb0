/*
 * Gives the startup screen a non-generic base class by closing ScreenBase over the startup model
 * type.
 */
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.StartUp.Models;
using WindowsDashboard.Modules.StartUp.ViewModels;

namespace WindowsDashboard.Modules.StartUp.Views
{
    public class StartUpViewBase : ScreenBase<IStartUpModel>
    {
    }
}
